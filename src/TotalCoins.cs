/*
 * Displays the coin balance including any pending change, and plays coin animations. FixedUpdate
 * shows totalCoins plus coinsModifier, which the booster shop lowers before the spend is applied.
 * CreateCoins and NewCoins spawn coin prefabs for purchases and rewards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TotalCoins : MonoBehaviour
{
    public Vector2 coinsTarget;
    public GameObject jumpingCoin;
    public GameObject newCoins;
    public Text tNumber;

    public int coinsModifier;

    void FixedUpdate()
    {
        int cValue = GameManager.instance.totalCoins + coinsModifier;
        tNumber.text = cValue.ToString();
    }

    public IEnumerator CreateCoins()
    {
        AudioManager.instance.PlayAudio("coins");
        for (int i = 0; i < 10; i++)
        {
            // Ten coins spawn 0.01 seconds apart at (0, -3) on the UI layer, with empty labels.
            yield return new WaitForSeconds(0.01f);
            GameObject newCoin = Instantiate(jumpingCoin);
            newCoin.transform.position = new Vector2(0, -3);
            newCoin.layer = LayerMask.NameToLayer("UI");
            newCoin.GetComponent<gotCoin>().text.text = string.Empty;
        }
    }

    public void NewCoins()
    {
        AudioManager.instance.PlayAudio("coins");
        for (int i = 0; i < 30; i++)
        {
            GameObject newCoin = Instantiate(newCoins);
            newCoin.transform.position = new Vector2(Random.Range(-3, 3), Random.Range(-4, 4));
            newCoin.GetComponent<moveTo>().targetPosition = coinsTarget;
            // Speed grows and fade slows with distance: a coin 4 units from the target gets speed
            // 0.048 and fade 0.02.
            newCoin.GetComponent<moveTo>().moveSpeed = Vector3.Distance(newCoin.transform.position, coinsTarget) * 0.012f;
            newCoin.GetComponent<FadeOut>().fadeSpeed = 0.08f / Vector3.Distance(newCoin.transform.position, coinsTarget);
        }
    }

}
