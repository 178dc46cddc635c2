/*
 * Pulses the credit GUIText from yellow to black and back while the mouse is away, and turns it
 * red under the mouse. A click disables the AudioSource on cameraIni and calls LevelLoadFade to
 * fade to black and load the scene named about.
 */
#pragma warning disable 1591

using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class SetColorTextCredit : MonoBehaviour
{
    public GUIText credit;

    private bool isOver;

    public Camera cameraIni;

    public bool wasClicked;

    public SetColorTextCredit()
    {
        isOver = false;
        wasClicked = false;
    }

    public void Start()
    {
        wasClicked = false;
        credit.material.color = Color.black;
    }

    public void OnMouseOver()
    {
        isOver = true;
        credit.material.color = Color.red;
    }

    public void OnMouseExit() => isOver = false;

    public void Update()
    {
        if (!isOver)
        {
            float duration = 1.5f;
            // PingPong bounces Time.time between 0 and 1.5, so t sweeps 0 to 1 and back every 3
            // seconds; at 2.0 s it gives 1.0 / 1.5 ≈ 0.67.
            float t = Mathf.PingPong(Time.time, duration) / duration;
            credit.material.color = Color.Lerp(Color.yellow, Color.black, t);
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
        LevelLoadFade.FadeAndLoadLevel("about", Color.black, 1f);
    }

    public void Main()
    {
    }

#pragma warning restore 1591
}
