/*
 * Each frame rotates this object from mouse movement scaled by 80 and frame time, then resets its
 * angles to the main camera's pitch and yaw with zero roll so the view does not tilt.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour
{
    float MouseRotateSpeed = 80;

    void Start()
    {
        
    }

    void Update()
    {
        float X = Input.GetAxis("Mouse X") * MouseRotateSpeed * Time.deltaTime;
        float Y = Input.GetAxis("Mouse Y") * MouseRotateSpeed * Time.deltaTime;

        //親オブジェクトを回転させる
        transform.Rotate(-Y, X, 0);

        //子オブジェクトのZ軸を打ち消して回らないようにしている
        Vector3 currentAngle = Camera.main.transform.eulerAngles;
        transform.eulerAngles = new Vector3(currentAngle.x, currentAngle.y, 0);
    }
}
