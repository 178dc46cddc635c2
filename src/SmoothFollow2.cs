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
        // Heading comes from the target's rigidbody velocity, not its facing, so a rigidbody is
        // required.
        float f = Quaternion.LookRotation(target.rigidbody.velocity).eulerAngles.y;
        // Horizontal input in the range -1 to 1 adds up to turnFromInput degrees. The default of 0
        // disables it.
        f += Input.GetAxis("Horizontal") * turnFromInput;
        float num = target.position.y + height;
        float y = base.transform.eulerAngles.y;
        float y2 = base.transform.position.y;
        y = Mathf.LerpAngle(y, f, rotationDamping * Time.deltaTime);
        y2 = Mathf.Lerp(y2, num, heightDamping * Time.deltaTime);
        // EulerAngles takes radians, hence the degree-to-radian conversion.
        Quaternion quaternion = Quaternion.EulerAngles(0f, y * (Mathf.PI / 180f), 0f);
        Vector3 position = target.position;
        // targetHeight raises both the orbit pivot and the look-at point.
        position.y += targetHeight;
        base.transform.position = position;
        base.transform.position -= quaternion * Vector3.forward * distance;
        Vector3 position2 = base.transform.position;
        position2.y = y2;
        base.transform.position = position2;
        base.transform.LookAt(position);
    }

    public void Main()
    {
    }

#pragma warning restore 1591
}
