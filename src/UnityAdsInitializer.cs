/*
 * Initializes Unity Ads once at startup, where supported, using the serialized Android game ID and
 * test-mode flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer : MonoBehaviour
{
 	[SerializeField] private bool testMode;
    [SerializeField] private string androidGameId = "YOUR_ANDROID_GAME_ID";

	void Start () {

		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize(androidGameId, testMode);
		}
    }
}
