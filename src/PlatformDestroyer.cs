/*
 * When a Platform-tagged collider enters, destroys that platform and spawns a part at its
 * position, which is destroyed one second later.
 */
using UnityEngine;

public class PlatformDestroyer : MonoBehaviour {

    [SerializeField]
    private GameObject part;

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Platform") {
            GameObject partInstance = Instantiate(part);
            partInstance.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, 0f);
            Destroy(other.gameObject);
            Destroy(partInstance, 1f);
        }
    }
}
