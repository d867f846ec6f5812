/*
 * Offers a one-time rewarded video ad for 50 coins and shows a coin effect afterwards. Update
 * keeps the button visible only while no ad has been watched and the ad service is ready. A
 * finished ad updates the shared GameManager state, saves the coin total and reloads the scene,
 * and the reloaded Start then plays the coin effect once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdShow : MonoBehaviour
{
    public GameObject adButton;
    public TotalCoins newCoinsEffect;

    public void Start()
    {
        if (GameManager.instance.adWatched == true)
        {
            adButton.gameObject.SetActive(false);
            // justGotCoins is set only by a finished ad just before the reload, and is cleared
            // here so the effect plays once.
            if (GameManager.instance.justGotCoins == true)
            {
                newCoinsEffect.NewCoins();
                GameManager.instance.justGotCoins = false;
            }
        }
    }

    void Update()
    {
        if (GameManager.instance.adWatched==false && Advertisement.IsReady())
        {
            adButton.SetActive(true);
        }
        else{
            adButton.SetActive(false);
        }
    }

    public void ShowRewardedAd()
    {
        if (GameManager.instance.adWatched==false && Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameManager.instance.adWatched = true;
                GameManager.instance.totalCoins += 50;
                GameManager.instance.justGotCoins = true;
                PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
                // Reloading the active scene is what lets Start see justGotCoins and play the
                // effect.
                UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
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
