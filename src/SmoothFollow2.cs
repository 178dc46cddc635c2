/*
 * Follows the target like a chase camera, but takes the wanted yaw from the direction of the
 * target's rigidbody velocity, plus Horizontal input scaled by turnFromInput. The target must have
 * a Rigidbody. Yaw and height are eased each LateUpdate. The camera is placed distance units
 * behind a pivot raised targetHeight above the target and aimed at that pivot.
 */
#pragma warning disable 1591

using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow 2")]
public class SmoothFollow2 : MonoBehaviour
{
    public Transform target;

    public float targetHeight;

    public float distance;

    public float height;

    public float heightDamping;

    public float rotationDamping;

    public float turnFromInput;

    public SmoothFollow2()
    {
        targetHeight = 0f;
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
        turnFromInput = 0f;
    }

    public void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        // Using velocity rather than the target's own rotation means the camera turns toward where
        // the body is moving, for example during a skid.
        float wantedAngle = Quaternion.LookRotation(target.rigidbody.velocity).eulerAngles.y;
        wantedAngle += Input.GetAxis("Horizontal") * turnFromInput;
        float wantedHeight = target.position.y + height;
        float currentAngle = base.transform.eulerAngles.y;
        float currentHeight = base.transform.position.y;
        currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Quaternion.EulerAngles takes radians, so the degree angle is converted first.
        Quaternion currentRotation = Quaternion.EulerAngles(0f, currentAngle * Mathf.Deg2Rad, 0f);
        Vector3 pivot = target.position;
        pivot.y += targetHeight;
        base.transform.position = pivot;
        base.transform.position -= currentRotation * Vector3.forward * distance;
        Vector3 position = base.transform.position;
        position.y = currentHeight;
        base.transform.position = position;
        base.transform.LookAt(pivot);
    }

    public void Main()
    {
    }

#pragma warning restore 1591
}
