/*
 * Pulses the newGame GUIText between black and red while the mouse is away, and holds it red while
 * hovered. A click disables the AudioSource on cameraIni and calls LevelLoadFade to fade to black
 * and load the scene named LoadingLevel1.
 */
#pragma warning disable 1591

using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class SetColorTextNew : MonoBehaviour
{
    public GUIText newGame;

    private bool isOver;

    public Camera cameraIni;

    public bool wasClicked;

    public SetColorTextNew()
    {
        isOver = false;
        wasClicked = false;
    }

    public void Start()
    {
        wasClicked = false;
        newGame.material.color = Color.black;
    }

    public void OnMouseOver()
    {
        isOver = true;
        newGame.material.color = Color.red;
    }

    public void OnMouseExit() => isOver = false;

    public void Update()
    {
        // While hovered, Update leaves the red set by OnMouseOver unchanged; the pulse resumes
        // only after OnMouseExit clears isOver.
        if (!isOver)
        {
            float duration = 1.5f;
            float t = Mathf.PingPong(Time.time, duration) / duration;
            newGame.material.color = Color.Lerp(Color.black, Color.red, t);
        }
        else
        {
            isOver = true;
        }
    }

    public void OnMouseDown()
    {
        wasClicked = true;
        RuntimeServices.SetProperty(cameraIni.GetComponent(typeof(AudioSource)), "enabled", false);
        LevelLoadFade.FadeAndLoadLevel("LoadingLevel1", Color.black, 1f);
    }

    public void Main()
    {
    }

#pragma warning restore 1591
}
