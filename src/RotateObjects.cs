/*
 * Spins the object about its local Y axis at speed degrees per second; multiplying by
 * Time.deltaTime keeps that rate steady at any frame rate.
 */
#pragma warning disable 1591

using System;
using UnityEngine;

[Serializable]
public class RotateObjects : MonoBehaviour
{
    public float speed;

    public RotateObjects() => speed = 100f;

    public void Update()
    {
        float angle = Time.deltaTime * speed;
        base.transform.Rotate(0f, angle, 0f);
    }

    public void Main()
    {
    }

#pragma warning restore 1591
}
