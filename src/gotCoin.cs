/*
 * Holds the Text label that other scripts fill with a coin amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class gotCoin : MonoBehaviour {

    public Text text;

	void Start () {
		
	}
	
	void Update () {
		
	}
}
