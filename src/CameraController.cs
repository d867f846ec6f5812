/*
 * Scrolls the camera straight up at speed units per second while canMove is set; scaling by frame
 * time keeps the rate the same at any frame rate.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public bool canMove;
    public float speed = 3;

    void Update()
    {
        MoveCamera();
    }

    void MoveCamera()
    {
        if (canMove) {
            transform.position = new Vector3(
                transform.position.x,
                transform.position.y + speed * Time.deltaTime,
                transform.position.z);
        }
    }

}
