/*
 * Keeps the camera distance units behind the target and height above it, then aims the camera at
 * the target. Only the yaw and the height are eased toward the target's values; the horizontal
 * position is rebuilt from the target every frame. This runs in LateUpdate, so the target has
 * already moved this frame.
 */
#pragma warning disable 1591

using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;

    public float distance;

    public float height;

    public float heightDamping;

    public float rotationDamping;

    public SmoothFollow()
    {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
    }

    public void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        float wantedAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentAngle = base.transform.eulerAngles.y;
        float currentHeight = base.transform.position.y;
        // The Lerp factor is a fraction of the remaining gap per frame: rotationDamping 3 at a
        // 0.02 s frame closes 6% of the angle, and LerpAngle takes the short way across 0/360.
        currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0f, currentAngle, 0f);
        base.transform.position = target.position;
        base.transform.position -= currentRotation * Vector3.forward * distance;
        Vector3 position = base.transform.position;
        position.y = currentHeight;
        base.transform.position = position;
        base.transform.LookAt(target);
    }

    public void Main()
    {
    }
}

#pragma warning restore 1591
