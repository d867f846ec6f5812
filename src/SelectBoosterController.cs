/*
 * Runs the booster shop shown before a run. Picking a booster sets its GameManager flag and
 * subtracts its cost from TotalCoins.coinsModifier as a pending amount, so the shown balance drops
 * at once. acceptBoostersCost later applies and saves that amount. Update greys out bought
 * boosters and hides ones the remaining balance can't cover.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBoosterController : MonoBehaviour
{
    public Button bBooster1;
    public Button bBooster2;
    public Button bBooster3;

    public TotalCoins totalCoins;
    public Text b1cost;
    public Text b2cost;
    public Text b3cost;
    public Text desc;

    public NavigationController nc;

    void Start()
    {
        // Every visit starts with no boosters chosen, so flags from an earlier run don't carry
        // over.
        GameManager.instance.booster1 = false;
        GameManager.instance.booster2 = false;
        GameManager.instance.booster3 = false;

        b1cost.text = GameManager.instance.booster1cost.ToString();
        b2cost.text = GameManager.instance.booster2cost.ToString();
        b3cost.text = GameManager.instance.booster3cost.ToString();
    }

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            nc.GoToScene("MainMenu");
        }

        if (GameManager.instance.booster1)
        {
            bBooster1.interactable = false;
        }
        if (GameManager.instance.booster2)
        {
            bBooster2.interactable = false;
        }
        if (GameManager.instance.booster3)
        {
            bBooster3.interactable = false;
        }

        // Affordability uses balance plus pending cost. Only a cost above it hides the button, so
        // cost 100 with 100 left stays. Bought buttons are not hidden.
        if ((GameManager.instance.booster1cost > (GameManager.instance.totalCoins + totalCoins.coinsModifier)) && bBooster1.interactable)
        {
            bBooster1.gameObject.SetActive(false);
            // Only the first booster's check changes the description text.
            desc.text = "Get more coins.\nDon't wait here. Go!";
        }

        // With 300 coins and booster 1 bought for 100, the pending balance is 200, so a booster
        // costing 250 is hidden here.
        if ((GameManager.instance.booster2cost > (GameManager.instance.totalCoins + totalCoins.coinsModifier)) && bBooster2.interactable)
        {
            bBooster2.gameObject.SetActive(false);
        }

        if ((GameManager.instance.booster3cost > (GameManager.instance.totalCoins + totalCoins.coinsModifier)) && bBooster3.interactable)
        {
            bBooster3.gameObject.SetActive(false);
        }
    }

    public void SelectBooster(int boosterNumber)
    {
        // Numbers other than 1 to 3 change nothing.
        if (boosterNumber == 1)
        {
            GameManager.instance.booster1 = true;
            totalCoins.coinsModifier -= GameManager.instance.booster1cost;
        }
        else if (boosterNumber == 2)
        {
            GameManager.instance.booster2 = true;
            totalCoins.coinsModifier -= GameManager.instance.booster2cost;
        }
        else if (boosterNumber == 3)
        {
            GameManager.instance.booster3 = true;
            totalCoins.coinsModifier -= GameManager.instance.booster3cost;
        }
    }

    public void acceptBoostersCost()
    {
        // subtract coins spent on booster before entering the game
        GameManager.instance.totalCoins += totalCoins.coinsModifier;
        // With 300 coins and a pending -100, the saved total becomes 200.
        PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
    }
}
