/*
 * Toggles a pause menu with the P key while the car's CollisionManager reports neither game over
 * nor a win. Pausing sets Time.timeScale to 0. OnGUI then draws a centred menu whose buttons
 * restore the time scale to 1 and either fade to the main menu, restart level1 or just close.
 */
using UnityEngine;

[System.Serializable]
public class PauseGame : MonoBehaviour {
	public bool pauseVisible;
	public Texture2D Textures;
	public Transform car;
	
	
	public void Start() {
		pauseVisible = false;
		
	}
	public void Update () {
        if (car.GetComponent<CollisionManager>().gameOver != true && car.GetComponent<CollisionManager>().youWin != true){
            if (Input.GetKeyUp (KeyCode.P)){
                // The empty level name makes this a 0.2 second flash of the Textures image with no
                // level load.
                LevelLoadFade.FadeAndLoadLevel("", Textures, 0.2f);
				if (Time.timeScale == 1.0f){
					Time.timeScale = 0;
				    pauseVisible = true;
				}
                else{
                    Time.timeScale = 1.0f;
				    pauseVisible = false;
				}
            }
        }
    }
	public void OnGUI() {
		if (pauseVisible == true){
        Screen.showCursor = true;
        // The 400x400 group starts 150 pixels left of and above the screen centre, so the 300x300
        // box inside it sits centred.
        GUI.BeginGroup (new Rect (Screen.width/2 - 150, Screen.height/2 - 150, 400, 400));
        GUI.Box (new Rect (0,0,300,300), "M E N U");
		if (GUI.Button (new Rect (70,60,150,30), "MAIN MENU")) {
			LevelLoadFade.FadeAndLoadLevel("mainMenu", Color.black, 1.0f);	
			pauseVisible = false;
		    Time.timeScale = 1.0f;
        }
		if (GUI.Button (new Rect (70,100,150,30), "RESTART")) {
			Time.timeScale = 1.0f;
			pauseVisible = false;
			LevelLoadFade.FadeAndLoadLevel("level1", Color.black, 1.0f);
			
			
        }
		if (GUI.Button (new Rect (70,140,150,30), "CANCEL")) {
		    pauseVisible = false;
            Time.timeScale = 1.0f;
        }
        GUI.EndGroup ();
		}else{
			pauseVisible = false;
			Screen.showCursor = false;
		}
    }
}
