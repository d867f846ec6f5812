/*
 * Copies GameManager's run state to the HUD each frame: current coins and points as text, and each
 * booster icon shown only while its flag is set, so a used booster vanishes on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDController : MonoBehaviour {

    public Text hudCoins;
    public Text hudPoints;
    public Text hudDebug;
    public GameObject boost1;
    public GameObject boost2;
    public GameObject boost3;

    void Start ()
    {
		
	}
	
	void Update ()
    {
        hudCoins.text = GameManager.instance.currentCoins.ToString();
        hudPoints.text = GameManager.instance.currentPoints.ToString();

        boost1.SetActive(GameManager.instance.booster1);
        boost2.SetActive(GameManager.instance.booster2);
        boost3.SetActive(GameManager.instance.booster3);
    }
}
