/*
 * Waits nine seconds, then fades to black into the main menu once. Update starts a wait on every
 * frame until the earliest one sets aux to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingAboutToMainMenu : MonoBehaviour {
	public int aux			    = 0;
		
	public void Update() {
		if(aux == 0){
			StartCoroutine(wait());	
		}
		if(aux == 1){
			LevelLoadFade.FadeAndLoadLevel("mainMenu", Color.black, 1.0f);	
			enabled = false;
		}
			
	}
	public IEnumerator wait(){
		yield return new WaitForSeconds(9.0f);
		aux = 1;
		yield break;
	}
}
