/*
 * Shifts each background layer by this object's movement since the last frame, reversed and scaled
 * by the layer's starting z divided by smoothing.
 */
using UnityEngine;

public class ParallaxScrolling : MonoBehaviour
{

    public float smoothing;
    public Transform[] backgrounds;
    private float[] parallaxScales;
    private Vector3 previousCameraPosition;

    void Start()
    {
        previousCameraPosition = transform.position;

        parallaxScales = new float[backgrounds.Length];
        for (int i = 0; i < parallaxScales.Length; i++) {
            parallaxScales[i] = backgrounds[i].position.z;
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < backgrounds.Length; i++) {
            // A layer at z 5 with smoothing 10 moves 0.5 down when this object rises 1; z is read
            // only once, at Start.
            Vector3 parallax = (previousCameraPosition - transform.position) * (parallaxScales[i] / smoothing);
            backgrounds[i].position = new Vector3(backgrounds[i].position.x + parallax.x, backgrounds[i].position.y + parallax.y, backgrounds[i].position.z);
        }

        previousCameraPosition = transform.position;
    }
}
