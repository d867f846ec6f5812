using UnityEngine;

/// <summary>
/// Moves left and right between boundLeft and boundRight at speed units per second, turning at
/// each bound; GameplayController sets all three on each platform it lays.
/// </summary>
public class Platform : MonoBehaviour
{
    public float boundLeft;
    public float boundRight;
    public float speed = 1;
    private float direction = 1;

    void Update()
    {
        MovePlatform();
    }

    void MovePlatform()
    {
        transform.position = new Vector3(
            transform.position.x + direction * speed * Time.deltaTime,
            transform.position.y,
            transform.position.z);
        if (transform.position.x >= boundRight) {
            direction = -1;
        }
        else if (transform.position.x <= boundLeft) {
            direction = 1;
        }
    }
}
