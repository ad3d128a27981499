/*
 * Spins this object about its up axis each frame, driven by horizontal mouse movement.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
    float rotSpeed = 100;

    void Update()
    {
        // 100 times Deg2Rad is about 1.75, so a Mouse X of 1 turns the object about 1.75 degrees
        // the opposite way.
        float XaxisRotation = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;

        transform.Rotate(Vector3.up, -XaxisRotation);

    }

}
