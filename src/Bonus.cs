using UnityEngine;

public class Bonus : MonoBehaviour {

    /// <summary>
    /// Coin value of this pickup; Start and Update are empty.
    /// </summary>
    public int addCoins = 5;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
