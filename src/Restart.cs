/*
 * Reloads the scene at build index 0 on the frame the R key goes down; Update checks for this
 * every frame.
 */
#pragma warning disable 1591

using System;
using UnityEngine;

[Serializable]
public class Restart : MonoBehaviour
{
    public Restart()
    {
    }

    public void Update()
    {
        if (Input.GetKeyDown("r"))
        {
            Application.LoadLevel(0);
        }
    }

    public void Main()
    {
    }

#pragma warning restore 1591
}
