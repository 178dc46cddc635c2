/*
 * Fades the screen to a texture or flat colour, loads a level while the screen is covered, then
 * fades back out. Each FadeAndLoadLevel call builds its own Fade object carrying this component
 * and a GUITexture. DoFade, run as a coroutine on that object, moves the alpha over fadeLength
 * seconds each way. An empty level string skips the load and leaves the Fade object in place.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoadFade : MonoBehaviour
{
	public static void FadeAndLoadLevel(object level, Texture2D fadeTexture, float fadeLength)
	{
		if (fadeTexture == null)
		{
			FadeAndLoadLevel(level, Color.white, fadeLength);
			return;
		}
		GameObject fadeObj = new GameObject("Fade");
		fadeObj.AddComponent(typeof(LevelLoadFade));
		fadeObj.AddComponent(typeof(GUITexture));
		// GUITexture positions are in viewport units, so 0.5, 0.5 centres it, and the z of 1000
		// draws it above GUI elements with lower z.
		fadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);

		fadeObj.guiTexture.texture = fadeTexture;
		LevelLoadFade fader = fadeObj.GetComponent<LevelLoadFade>();
		fader.StartCoroutine(fader.DoFade(level, fadeLength, false));
	}

	public static void FadeAndLoadLevel(object level, Color color, float fadeLength)
	{				
		// The one-pixel texture is made here, so DoFade is told to destroy it when the fade ends.
		Texture2D fadeTexture = new Texture2D(1,1);
		fadeTexture.SetPixel(0, 0, color);
		fadeTexture.Apply();
		GameObject fadeObj = new GameObject("Fade");
		fadeObj.AddComponent(typeof(LevelLoadFade));
		fadeObj.AddComponent(typeof(GUITexture));
		fadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);

		fadeObj.guiTexture.texture = fadeTexture;
		DontDestroyOnLoad(fadeTexture);
		LevelLoadFade fader = fadeObj.GetComponent<LevelLoadFade>();
		fader.StartCoroutine(fader.DoFade(level, fadeLength, true));
	}
	
	public IEnumerator DoFade( object level, float fadeLength, bool destroyTexture)
	{
		// Keeps the fader alive through the level load so the fade-out half can still play.
		DontDestroyOnLoad(gameObject);
		Color color = guiTexture.color;
		color.a = 0;
		guiTexture.color = color;
		for (float t = 0.0f; t < fadeLength; t += Time.deltaTime) {
			// Alpha rises with elapsed time: with fadeLength 1.0 and t 0.25 it is 0.25, while the
			// second loop gives 0.75 at the same t.
			float newVal = Mathf.InverseLerp(0.0f, fadeLength, t);
			color.a = newVal;
  			guiTexture.color = color;
    		yield return 0;
		}
		color.a = 1;
		guiTexture.color = color;
		
		yield return 0;
		if(!"".Equals(level))
		{
			if(level is int)
				Application.LoadLevel((int)level);
			else
				Application.LoadLevel((string)level);
		}
		for (float t = 0.0f; t < fadeLength; t += Time.deltaTime) {
			float newVal = Mathf.InverseLerp(fadeLength, 0.0f, t);
			color.a = newVal;
  			guiTexture.color = color;
    		yield return 0;
		}
		color.a = 0;
		guiTexture.color = color;
		
		yield return 0;
		if(!"".Equals(level))
			Destroy(gameObject);
		if (destroyTexture)
			Destroy(guiTexture.texture);
	}
}
