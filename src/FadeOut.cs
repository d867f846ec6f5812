/*
 * Each frame, optionally fades the sprite out and then destroys the object, and optionally grows
 * it uniformly; the two flags work independently.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

    public bool fade;
    public float fadeSpeed = 0.001f;
    public bool scale;
    public float scaleSpeed = 0.01f;
    private float alphaLevel = 1;

	void Update () {
        if (fade) {
            // The fade rate is per frame, not per second: at 0.001 the sprite takes 1000 frames to
            // vanish.
            alphaLevel -= fadeSpeed;
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alphaLevel);
            if (alphaLevel <= 0) {
                Destroy(gameObject);
            }
        }
        if (scale) {
            this.transform.localScale += new Vector3(scaleSpeed, scaleSpeed, scaleSpeed);
        }
    }
}
