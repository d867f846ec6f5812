/*
 * Handles triggers by tag: a PlatformDestroyer stops the main camera's movement, a Player ends the
 * run, a Bg object moves 10 units above the camera, and an Enemy is deactivated.
 */
using UnityEngine;

public class PlatformCollector : MonoBehaviour
{

    GameObject cam;

    void Start()
    {
        cam = GameObject.Find("Main Camera");
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "PlatformDestroyer") {
            cam.GetComponent<CameraController>().canMove = false;
        }
        else if (other.tag == "Player") {
            // Unparenting first stops the player from following a platform.
            other.transform.SetParent(null);
            IngameMenuController.instance.gameLost();
        }
        else if (other.tag == "Bg") {
            other.transform.position = new Vector3(other.transform.position.x, cam.transform.position.y + 10f);
        }
        else if (other.tag == "Enemy") {
            other.gameObject.SetActive(false);
        }
    }
}
