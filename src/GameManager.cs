using UnityEngine;

/// <summary>
/// Persistent holder of settings, totals and price tables; other scripts read it through instance.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;



	[Header("Game Options")]
	public bool optionsSound = false;
	public bool optionsMusic = false;
	public bool adWatched;

	[Header("Current game options")]
	public int SelectedCharacter = 1;       // By default at Start
	public bool booster1 = false;
	public bool booster2 = false;
	public bool booster3 = false;
	public int booster1cost = 50;
	public int booster2cost = 100;
	public int booster3cost = 150;
	public bool justGotCoins = false;

	[Header("Current gameplay")]
	public int currentCoins = 0;
	public int currentPoints = 0;
	public int totalCoins = 0;
	public int bestPoints = 0;
	/// <summary>
	/// Index 0 is set to 1 so the first character is always available; the other three start at 0
	/// until bought (unlockedC2 to unlockedC4, read back in Awake).
	/// </summary>
	[HideInInspector] public int[] unlockedCharacter;		// By default when 1st launch game "unlockedCharacter[0]=1"
	[HideInInspector] public int[] levelContinueCost;
	[HideInInspector] public int[] levelCoinsMultiplier;
	[HideInInspector] public int unlockCostN2;
	[HideInInspector] public int unlockCostN3;
	[HideInInspector] public int unlockCostN4;



	/// <summary>
	/// Tables are rebuilt on every Awake, so values set in the Inspector are overwritten.
	/// </summary>
	void Awake() {
		// Make an "Instance" accessor for other scripts
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		// Don't delete when switching scenes
		DontDestroyOnLoad (gameObject);


		unlockedCharacter = new int[4];
		unlockedCharacter [0] = 1;
		// Saved progress, with the values above as the defaults
		totalCoins = PlayerPrefs.GetInt ("totalCoins", totalCoins);
		bestPoints = PlayerPrefs.GetInt ("bestPoints", bestPoints);
		optionsMusic = PlayerPrefs.GetInt ("optionsMusic", optionsMusic ? 1 : 0) == 1;
		optionsSound = PlayerPrefs.GetInt ("optionsSound", optionsSound ? 1 : 0) == 1;
		SelectedCharacter = PlayerPrefs.GetInt ("SelectedCharacter", SelectedCharacter);
		for (int k = 2; k <= 4; k++) {
			unlockedCharacter [k - 1] = PlayerPrefs.GetInt ("unlockedC" + k, unlockedCharacter [k - 1]);
		}
		unlockCostN2 = 500;
		unlockCostN3 = 2000;
		unlockCostN4 = 10000;
		// --
		levelContinueCost = new int[7];
		levelContinueCost [0] = 10;
		levelContinueCost [1] = 25;
		levelContinueCost [2] = 50;
		levelContinueCost [3] = 100;
		levelContinueCost [4] = 250;
		levelContinueCost [5] = 500;
		levelContinueCost [6] = 1000;
		// --
		levelCoinsMultiplier = new int[7];
		levelCoinsMultiplier [0] = 1;
		levelCoinsMultiplier [1] = 2;
		levelCoinsMultiplier [2] = 3;
		levelCoinsMultiplier [3] = 5;
		levelCoinsMultiplier [4] = 10;
		levelCoinsMultiplier [5] = 20;
		levelCoinsMultiplier [6] = 40;
	}




}
