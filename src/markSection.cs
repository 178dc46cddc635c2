/*
 * A serializable data holder for one mark section: a position, a normal, a tangent, posl, posr, an
 * intensity and lastIndex, all zeroed by the constructor. It defines no behaviour of its own.
 */
#pragma warning disable 1591

using System;
using UnityEngine;

[Serializable]
public class markSection
{
    public Vector3 pos;

    public Vector3 normal;

    public Vector4 tangent;

    public Vector3 posl;

    public Vector3 posr;

    public float intensity;

    public int lastIndex;

    public markSection()
    {
        pos = Vector3.zero;
        normal = Vector3.zero;
        tangent = Vector4.zero;
        posl = Vector3.zero;
        posr = Vector3.zero;
        intensity = 0f;
        lastIndex = 0;
    }
}

#pragma warning restore 1591
