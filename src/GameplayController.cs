/*
 * Lays the game's moving platforms one by one and tracks the run's progress. Awake registers the
 * singleton and, after two short waits, builds the first two platforms. Each CreatePlatform call
 * then places one platform with its enemies, coins, record line and speed, chosen by platform
 * count and currentLevel. It then raises the height and count, steps currentLevel at fixed counts
 * and refreshes coinsMultiplier. Platforms are named by index so the next call can find the
 * previous one as lastSafePlatform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameplayController : MonoBehaviour
{
    /// <summary>
    /// Holds the first controller whose Awake ran; a later one never replaces it, and the field
    /// stays set until OnDisable clears it.
    /// </summary>
    public static GameplayController instance;
    public GameObject platform;
    public GameObject platformLine;


    public Text tSummaryScore;
    public int countPlatforms;
    private float lastPlatformPositionY;
    public float marginLeft;
    public float marginRight;
    public float distanceBetweenPlatforms=4f;
    public bool continuation;
    public int currentLevel;
    public GameObject lastSafePlatform;

    public int coinsMultiplier = 1;

    public GameObject enemy01;
    public GameObject enemy02;
    public GameObject enemy03;

    public GameObject coinBonus;

    void Start()
    {
        continuation = false;
        StartCoroutine(PlayMusic());
    }

    IEnumerator PlayMusic()
    {
        yield return new WaitForSeconds(0.02f);
        AudioManager.instance.PlayAudio("music2");
    }


    void Awake()
    {
        MakeSingleton();
        StartCoroutine(InitializePlatform());
    }

    IEnumerator InitializePlatform()
    {
        // With the default start values these two calls create Platform 0 at y 0 and Platform 1 at
        // y distanceBetweenPlatforms.
        yield return new WaitForSeconds(0.02f);
        CreatePlatform();
        yield return new WaitForSeconds(0.02f);
        CreatePlatform();
    }

    void Update()
    {

    }


    void OnDisable()
    {
        // Clearing the static lets the controller of a reloaded scene register in its own Awake.
        instance = null;
    }

    void MakeSingleton()
    {
        if (instance == null) {
            instance = this;
        }
    }

    public void CreatePlatform()
    {
        // The platform laid before this one is the one the player heads for; a continue goes on from it.
        lastSafePlatform = GameObject.Find("Platform " + (countPlatforms - 1));
        //zmiana szerokosci platformy wraz z postepem
        if (countPlatforms < 1) {
            // The half-width of the x range widens with progress: index 0 gives ±0.5, 1–2 give
            // ±0.7, 3–4 give ±1.0, 5–6 give ±1.5, and 7 onward gives ±1.9.
            marginLeft = -0.5f;
            marginRight = 0.5f;
        }
        else if (countPlatforms < 3) {
            marginLeft = -0.7f;
            marginRight = 0.7f;
        }
        else if (countPlatforms < 5) {
            marginLeft = -1.0f;
            marginRight = 1.0f;
        }
        else if (countPlatforms < 7) {
            marginLeft = -1.5f;
            marginRight = 1.5f;
        }
        else {
            marginLeft = -1.9f;
            marginRight = 1.9f;
        }

        //tworzenie platformy
        GameObject obj = Instantiate(platform);
        obj.transform.position = new Vector3(0f, lastPlatformPositionY, 0f);
        // The next call's lastSafePlatform lookup searches for this name; the very first call
        // searches for Platform -1, and Find returns null.
        obj.name = "Platform " + countPlatforms;

        //ustawianie jej pozycji
        obj.transform.position = new Vector3(Random.Range(marginLeft, marginRight), lastPlatformPositionY, 0f);
        obj.GetComponent<Platform>().boundLeft = marginLeft;
        obj.GetComponent<Platform>().boundRight = marginRight;



        //linia rekordu
        if (GameManager.instance.bestPoints == countPlatforms) {
            // The record line sits at the height of the platform whose index equals bestPoints;
            // for example, bestPoints 7 marks Platform 7.
            GameObject newPlatformLine = Instantiate(platformLine);
            newPlatformLine.transform.position= new Vector3(0, lastPlatformPositionY, 0);
        }

        //przeciwnicy
        if (currentLevel == 1) {
            // Enemy types follow currentLevel: level 0 spawns none, levels 1–3 spawn one type
            // each, and levels 4–6 spawn pairs or all three. Enemy01 and Enemy02 hover 2–4 units
            // above this platform's center.
            GameObject newEnemy = Instantiate(enemy01);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f,4f));
            newEnemy.name = "Enemy01";
        }
        else if (currentLevel == 2) {
            GameObject newEnemy = Instantiate(enemy02);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f, 4f));
            newEnemy.name = "Enemy02";
        }
        else if (currentLevel == 3) {
            // Enemy03 ignores the platform's x and starts at x 2, three units above the platform
            // height.
            GameObject newEnemy = Instantiate(enemy03, new Vector3(2, lastPlatformPositionY + 3,0), Quaternion.identity);
            newEnemy.name = "Enemy03";
        }
        else if (currentLevel == 4) {
            GameObject newEnemy = Instantiate(enemy01);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f, 4f));
            newEnemy.name = "Enemy01";
            newEnemy = Instantiate(enemy02);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f, 4f));
            newEnemy.name = "Enemy02";
        }
        else if (currentLevel == 5) {
            GameObject newEnemy = Instantiate(enemy01);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f, 4f));
            newEnemy.name = "Enemy01";
            newEnemy = Instantiate(enemy03, new Vector3(2, lastPlatformPositionY + 3, 0), Quaternion.identity);
            newEnemy.name = "Enemy03";
        }
        else if (currentLevel >= 6) {
            GameObject newEnemy = Instantiate(enemy01);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f, 4f));
            newEnemy.name = "Enemy01";
            newEnemy = Instantiate(enemy02);
            newEnemy.transform.position = new Vector2(obj.transform.position.x, obj.transform.position.y + Random.Range(2f, 4f));
            newEnemy.name = "Enemy02";
            newEnemy = Instantiate(enemy03, new Vector3(2, lastPlatformPositionY + 3, 0), Quaternion.identity);
            newEnemy.name = "Enemy03";
        }
        //waluta
        //dwie monety we wczesniej juz stworzonych etapach + wiecej wraz z platnym powerupem
        if (currentLevel < 2 && GameManager.instance.booster1) {
            // At levels 0–1, coins appear only with booster1, so the count there is always 4; from
            // level 2 on it is 2, or 4 with booster1.
            float randX = Random.Range(-1f, 1f);
            for (int i=0;i< (2 + 2* ((GameManager.instance.booster1)?1:0)) ; i++) {
                // Coins stack in one column at a shared random x, 0.5 apart, starting 2 units
                // above the platform: four coins sit at y+2, y+2.5, y+3 and y+3.5.
                GameObject coinBonusLeft = Instantiate(coinBonus, new Vector3(randX, lastPlatformPositionY + 2 + (i / 2f), 0), Quaternion.identity);
                coinBonusLeft.name = "CoinBonus";
                coinBonusLeft.GetComponent<RotateMe>().rotationMultiplier = Random.Range(1f, 2f);
            }
        }
        else if(currentLevel >= 2) {
            //wiecej w pozniejszych
            float randX = Random.Range(-1f, 1f);
            for (int i = 0; i < (2 + 2 * ((GameManager.instance.booster1) ? 1 : 0)); i++) {
                GameObject coinBonusLeft = Instantiate(coinBonus, new Vector3(randX, lastPlatformPositionY + 2 + (i / 2f), 0), Quaternion.identity);
                coinBonusLeft.name = "CoinBonus";
                coinBonusLeft.GetComponent<RotateMe>().rotationMultiplier = Random.Range(1f, 2f);
            }
        }

        //speed
        if (countPlatforms < 3) {
            // The first three platforms move at speed 1; from index 3 on, x is drawn again and
            // speed is index/3, so Platform 9 gets speed 3.
            obj.GetComponent<Platform>().speed = 1f ;
        }
        else {
            obj.transform.position = new Vector3(Random.Range(marginLeft , marginRight), lastPlatformPositionY, 0f);
            obj.GetComponent<Platform>().speed = countPlatforms / 3f;
        }
        // Height and count advance only after every spawn above has used the old values.
        lastPlatformPositionY += distanceBetweenPlatforms;
        countPlatforms += 1;

        //dodatkowe zabezpieczenie  zmiany levela bo nie dobija do granic
        if (countPlatforms == 5) {
            // The level steps only when the new count is exactly 5, 10, … 30. After five platforms
            // (indices 0–4), the next one already uses level 1; past 30 the level stays at 6.
            currentLevel = 1;
        }
        else if (countPlatforms == 10) {
            currentLevel = 2;
        }
        else if (countPlatforms == 15) {
            currentLevel = 3;
        }
        else if (countPlatforms == 20) {
            currentLevel = 4;
        }
        else if (countPlatforms == 25) {
            currentLevel = 5;
        }
        else if (countPlatforms == 30) {
            currentLevel = 6;
        }
        // levelCoinsMultiplier has an entry for each level, 0–6.
        coinsMultiplier = GameManager.instance.levelCoinsMultiplier[currentLevel];
    }
}
