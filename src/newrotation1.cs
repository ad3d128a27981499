/*
 * While exactly one finger drags, turns the cube about its Y axis by the touch's horizontal
 * movement since the last frame, one degree per pixel; two or more touches are ignored.
 */
using UnityEngine;

public class newrotation1 : MonoBehaviour
{
    public Transform cube;

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {

                cube.transform.Rotate(0f, touch.deltaPosition.x, 0f);

            }
        }
    }
}
