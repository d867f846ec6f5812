/*
 * Rotates the object each physics tick by the per-axis speeds in degrees, scaled by
 * rotationMultiplier.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour {

    public float rotateSpeedX;
    public float rotateSpeedY;
    public float rotationMultiplier = 1f;
    public float rotateSpeedZ = 1;

    void FixedUpdate()
    {
        transform.Rotate(new Vector3(rotateSpeedX, rotateSpeedY, rotateSpeedZ)*rotationMultiplier);
    }
}
