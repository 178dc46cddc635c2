/*
 * Hides the cursor and waits four seconds, then fades to black into level1. It then disables
 * itself so the load is requested only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingLevel1 : MonoBehaviour {
	public int aux			    = 0;
	
	public void Start(){
		Screen.showCursor = false;	
	}
	public void Update() {
		if(aux == 0){
			StartCoroutine(wait());	
		}
		if(aux == 1){
			LevelLoadFade.FadeAndLoadLevel("level1", Color.black, 1.0f);	
			enabled = false;
		}
			
	}
	public IEnumerator wait(){
		yield return new WaitForSeconds(4.0f);
		aux = 1;
		yield break;
	}
}
