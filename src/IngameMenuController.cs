/*
 * Runs the in-game menus: pausing, the game-over summary and continuing after a loss. It reads and
 * writes GameManager's coin and point counters and saves totals and the best score to PlayerPrefs.
 * gameLost freezes time, fills the summary and sets continueCost, which PayForContinue then
 * charges. A paid continue and a finished rewarded ad both go through continueAfterLoss, which
 * puts the player back on GameplayController's lastSafePlatform.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class IngameMenuController : MonoBehaviour {

    /// <summary>
    /// The first controller to start keeps the slot; any later one destroys its own GameObject.
    /// </summary>
    public static IngameMenuController instance;
    public bool continuation;

    public GameObject player;
    public GameObject summaryPanel;
    public GameObject pausePanel;
    public GameObject noContinuesMore;
    public GameObject bContinueAfterAd;
    public GameObject bContinueAfterPayed;
    public GameObject hud;

    public Text panelSummaryCoins;
    public Text panelSummaryPoints;
    public Text panelPauseCoins;
    public Text panelPausePoints;
    public Text panelTotalCoins;

    public Text tContinueCost;
    public int continueCost;

	void Start () {
        // GameObject.Find only sees active objects, so these panels must be active when the scene
        // loads; they are hidden right after.
        if (summaryPanel == null) {
            summaryPanel = GameObject.Find("SummaryPanel");
        }
        if (pausePanel == null) {
            pausePanel = GameObject.Find("PausePanel");
        }
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
        }
        summaryPanel.SetActive(false);
        pausePanel.SetActive(false);
        noContinuesMore.SetActive(false);
        // Run counters reset at scene start, while totalCoins and bestPoints are untouched.
        GameManager.instance.currentCoins = 0;
        GameManager.instance.currentPoints = 0;
	}
	

	void Update () {
		if(Input.GetKeyDown("escape")) {
            // Escape toggles pause based on whether the pause panel is visible.
            if (pausePanel.gameObject.activeSelf) {
                unpauseGame();
            }
            else {
                pauseGame();
            }
        }
	}

    public void pauseGame() {
        // timeScale 0 freezes physics and scaled timers until unpauseGame, a continue or a scene
        // change restores it.
        Time.timeScale = 0f;
        panelPauseCoins.text = GameManager.instance.currentCoins.ToString();
        panelPausePoints.text = GameManager.instance.currentPoints.ToString();
        pausePanel.SetActive(true);
        hud.SetActive(false);
        // Music is stopped outright; unpauseGame restarts it through PlayAudio.
        AudioManager.instance.audioSource.Stop();
    }

    public void unpauseGame() {
        Time.timeScale = 1f;
        pausePanel.SetActive(false);
        hud.SetActive(true);
        AudioManager.instance.PlayAudio("music2");
    }

    public void gameLost() {
        AudioManager.instance.PlayAudio("fallDown");
        Time.timeScale = 0f;
        summaryPanel.SetActive(true);
        panelSummaryCoins.text = GameManager.instance.currentCoins.ToString();
        panelSummaryPoints.text = GameManager.instance.currentPoints.ToString();
        panelTotalCoins.text = GameManager.instance.totalCoins.ToString();
        hud.SetActive(false);
        // The cost is indexed by the current level; levelContinueCost has an entry for each level,
        // 0–6.
        continueCost = GameManager.instance.levelContinueCost[GameplayController.instance.currentLevel];
        tContinueCost.text = "CONTINUE FOR\n"+continueCost+" COINS";
        // With too few coins, the paid button is disabled and the text changes: a total of 30
        // against a cost of 50 shows YOU DON'T HAVE 50 COINS.
        if (GameManager.instance.totalCoins < continueCost) {
            bContinueAfterPayed.GetComponent<Button>().interactable = false;
            tContinueCost.text = "YOU DON'T HAVE\n" + continueCost + " COINS";
        }
        // Only a strictly higher score replaces bestPoints, which is saved under the bestPoints
        // key.
        if (GameManager.instance.currentPoints > GameManager.instance.bestPoints) {
            print("rekord");
            GameManager.instance.bestPoints = GameManager.instance.currentPoints;
            PlayerPrefs.SetInt("bestPoints", GameManager.instance.bestPoints);
        }
    }

    public void continueAfterLoss() {
        continuation = true;
        player.transform.position = new Vector2(GameplayController.instance.lastSafePlatform.transform.position.x, GameplayController.instance.lastSafePlatform.transform.position.y + 1.5f);
        // Parenting to the platform makes the player follow the platform's movement.
        player.transform.SetParent(GameplayController.instance.lastSafePlatform.transform);
        Time.timeScale = 1f;
        // Zeroing velocity removes the momentum of the fall.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        AudioManager.instance.PlayAudio("music2");
        // Both continue buttons are hidden and noContinuesMore is shown; gameLost does not show
        // the buttons again, so a later loss offers no continue here.
        bContinueAfterAd.SetActive(false);
        bContinueAfterPayed.SetActive(false);
        noContinuesMore.SetActive(true);
        hud.SetActive(true);
        summaryPanel.SetActive(false);
        pausePanel.SetActive(false);
    }

    public void AddCoinsToTotal() {
        // Each call adds the run's coins again and saves the new total.
        GameManager.instance.totalCoins += GameManager.instance.currentCoins;
        PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
    }

    public void PayForContinue() {
        AudioManager.instance.PlayAudio("coins");
        // This charges the continueCost set by the last gameLost call.
        GameManager.instance.totalCoins -= continueCost;
        PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
        continueAfterLoss();
    }

    public void ShowRewardedAd() {
        // Nothing is shown unless the rewardedVideo placement is ready; the result arrives in
        // HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else {
            print("ad error");
        }
    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            // Only a finished ad continues the run; a skipped or failed ad leaves the summary
            // open.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shadfsdfwn.");
                continueAfterLoss();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
