/*
 * Shows frames per second in a Text, refreshed every interpolationPeriod seconds from Unity's
 * smoothed frame time; a frame time of 0.016 s shows 62 after truncation.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour {

    [SerializeField] private Text fps;
    private float time;

    public float interpolationPeriod = 0.1f;

    void Start ()
    {
        if (fps == null)
        {
            fps = GetComponent<Text>();
        }
    }
	
	void Update () {

        time += Time.deltaTime;

        if (time >= interpolationPeriod)
        {
            time = 0;
            fps.text = string.Empty + (int)(1f / Time.smoothDeltaTime);
        }
	}
}
