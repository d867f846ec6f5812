/*
 * Runs the character picker for four characters, indexed 0 to 3 here while GameManager stores them
 * as 1 to 4. Next and previous move the index, and SwitchCharacter redraws the view from
 * GameManager's unlock flags and coin total. The single action button either selects an unlocked
 * character, saving it and returning to the main menu, or buys a locked one when enough coins are
 * held. A purchase saves the new balance and unlock flag and redraws, so the same button then
 * reads as a select.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSelectionController : MonoBehaviour
{
    public int currentSelection;
    public GameObject n1;
    public GameObject n2;
    public GameObject n3;
    public GameObject n4;
    public GameObject btnNext;
    public GameObject btnPrev;

    public TotalCoins totalCoins;

    public Text description;
    public Text tButtonUnlock;
    public Text menuTotalCoins;

    public NavigationController naviCtr;

    void Start ()
    {
        // Converts the stored character number to the 0-based index, so a saved 2 opens on index
        // 1.
        currentSelection = GameManager.instance.SelectedCharacter -1;
        SwitchCharacter();
        if(currentSelection == 0)
        {
            btnPrev.SetActive(false);
        }
    }

    void Update()
    {
        // Escape leaves without changing the selection.
        if (Input.GetKeyDown("escape"))
        {
            naviCtr.GoToScene("MainMenu");
        }
    }

    public void NextCharacter()
    {
        // Index 3 is the last character; at the end nothing changes, and the next button is hidden
        // once it is reached.
        if (currentSelection < 3)
        {
            currentSelection += 1;
            SwitchCharacter();
            if(currentSelection == 3)
            {
                btnNext.SetActive(false);
            }
            else
            {
                btnNext.SetActive(true);
                btnPrev.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Moves back one character; reaching index 0 hides the previous button, and any other index
    /// shows both buttons.
    /// </summary>
    public void PreviousCharacter()
    {
        if (currentSelection > 0)
        {
            currentSelection -= 1;
            SwitchCharacter();
            AudioManager.instance.PlayAudio("btnSwicth");
            if (currentSelection == 0)
            {
                btnPrev.SetActive(false);
            }
            else
            {
                btnNext.SetActive(true);
                btnPrev.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides all four figures, then shows only the current one if it is index 0 or unlocked; a
    /// locked character shows no figure, only its name and unlock price. The coin label is
    /// refreshed here so a purchase that calls this shows the new balance.
    /// </summary>
    void SwitchCharacter()
    {
        menuTotalCoins.text = GameManager.instance.totalCoins.ToString();

        AudioManager.instance.PlayAudio("btnSwitch");
        n1.SetActive(false);
        n2.SetActive(false);
        n3.SetActive(false);
        n4.SetActive(false);
        
        if (currentSelection == 0)
        {
            n1.SetActive(true);
            description.text = "Slow Fat Ninja";
            tButtonUnlock.text = "Use me";
        }
        else if (currentSelection == 1 )
        {
            // unlockedCharacter holds 1 for unlocked; any other value counts as locked.
            if (GameManager.instance.unlockedCharacter[1] == 1)
            {
                n2.SetActive(true);
                description.text = "Faster one";
                tButtonUnlock.text = "Use me";
            }
            else
            {
                description.text = "Locked \n(Faster one)";
                tButtonUnlock.text = "Unlock for \n" + GameManager.instance.unlockCostN2.ToString() + " coins";
            }
            
        }
        else if (currentSelection == 2)
        {
            if (GameManager.instance.unlockedCharacter[2] == 1)
            {
                n3.SetActive(true);
                description.text = "Quite fast fellow";
                tButtonUnlock.text = "Use me";
            }
            else
            {
                description.text = "Locked \n(Quite fast fellow)";
                tButtonUnlock.text = "Unlock for \n" + GameManager.instance.unlockCostN3.ToString() + " coins";
            }
            
        }
        else if (currentSelection == 3)
        { 
            if (GameManager.instance.unlockedCharacter[3] == 1)
            {
                n4.SetActive(true);
                description.text = "Very fast Fat Ninja";
                tButtonUnlock.text = "Use me";
            }
            else
            {
                description.text = "Locked \n(Very fast Fat Ninja)";
                tButtonUnlock.text = "Unlock for \n" + GameManager.instance.unlockCostN4.ToString() + " coins";
            }
            
        }
    }

    public void UnlockButton()
    {
        // Index 0 has no price and is selected directly.
        if (currentSelection == 0)
        {
            // unlock or select character 1
            GameManager.instance.SelectedCharacter = 1;
            PlayerPrefs.SetInt("SelectedCharacter", GameManager.instance.SelectedCharacter);
            naviCtr.GoToScene("MainMenu");
        }
        else if (currentSelection == 1)
        {
            // unlock or select character 2
            if (GameManager.instance.unlockedCharacter[1] == 1)                                                                 // USE CHARACTER N2
            {
                GameManager.instance.SelectedCharacter = 2;
                PlayerPrefs.SetInt("SelectedCharacter", GameManager.instance.SelectedCharacter);
                naviCtr.GoToScene("MainMenu");
            }
            else
            {
                // With 300 coins and a cost of 250 the purchase goes through and leaves 50; with
                // fewer coins than the cost the press does nothing. Buying does not select the
                // character: a second press on the now unlocked entry does that.
                if (GameManager.instance.totalCoins >= GameManager.instance.unlockCostN2)                                       // DO UNLOCK N2
                {
                    GameManager.instance.totalCoins -= GameManager.instance.unlockCostN2;
                    GameManager.instance.unlockedCharacter[1] = 1;
                    // Redrawn before saving so the label changes to the select text and the coin
                    // label shows the reduced total at once.
                    SwitchCharacter();
                    PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
                    PlayerPrefs.SetInt("unlockedC2", 1);
                    // Coin animation from the shared TotalCoins component, run as a coroutine on
                    // this object.
                    StartCoroutine(totalCoins.CreateCoins());
                }
            }
        }
        else if (currentSelection == 2)
        {
            // unlock or select character 3
            if (GameManager.instance.unlockedCharacter[2] == 1)                                                                  // USE CHARACTER N3
            {
                GameManager.instance.SelectedCharacter = 3;
                PlayerPrefs.SetInt("SelectedCharacter", GameManager.instance.SelectedCharacter);
                naviCtr.GoToScene("MainMenu");
            }
            else
            {
                if (GameManager.instance.totalCoins >= GameManager.instance.unlockCostN3)                                       // DO UNLOCK N3
                {
                    GameManager.instance.totalCoins -= GameManager.instance.unlockCostN3;
                    GameManager.instance.unlockedCharacter[2] = 1;
                    SwitchCharacter();
                    PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
                    PlayerPrefs.SetInt("unlockedC3", 1);
                    StartCoroutine(totalCoins.CreateCoins());
                }
            }
        }
        else if (currentSelection == 3)
        {
            // unlock or select character 4
            if (GameManager.instance.unlockedCharacter[3] == 1)
            {
                // Selecting saves the 1-based character number under SelectedCharacter, which
                // Player reads to choose its sprite and jump settings.
                GameManager.instance.SelectedCharacter = 4;
                PlayerPrefs.SetInt("SelectedCharacter", GameManager.instance.SelectedCharacter);
                naviCtr.GoToScene("MainMenu");
            }
            else
            {
                if (GameManager.instance.totalCoins >= GameManager.instance.unlockCostN4)
                {
                    GameManager.instance.totalCoins -= GameManager.instance.unlockCostN4;
                    GameManager.instance.unlockedCharacter[3] = 1;
                    SwitchCharacter();
                    PlayerPrefs.SetInt("totalCoins", GameManager.instance.totalCoins);
                    // Each character's unlock is saved under its own key, unlockedC2 to
                    // unlockedC4, matching indices 1 to 3.
                    PlayerPrefs.SetInt("unlockedC4", 1);
                    StartCoroutine(totalCoins.CreateCoins());
                }
            }
        }
    }
}
