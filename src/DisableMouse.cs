using UnityEngine;

[System.Serializable]
public class DisableMouse : MonoBehaviour {


	// Use this for initialization
	public void Start () {
		// Hides the system cursor once when this object starts.
		Screen.showCursor = false;
	}
	
}
