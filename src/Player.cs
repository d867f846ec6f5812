/*
 * Drives the player in a vertical platform-jumping run. Start picks the sprite, jump force and
 * gravity from the selected character, and Jump launches from a standstill and asks
 * GameplayController for the next platform. Landing on a platform parents the player to it,
 * restarts the camera and awards coins and a point, and leaving it destroys that platform once.
 * Triggers handle chests, enemies, single coins, the camera area and the camera stop zone, with
 * GameManager holding the shared coins, points and booster flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    private Rigidbody2D rb;
    private GameObject parent;
    private bool hasJumped;
    /// <summary>
    /// Armed by a landing and cleared after a platform is destroyed, so leaving contact more than
    /// once removes only one platform per landing.
    /// </summary>
    private bool canDestroyPlatform;
    /// <summary>
    /// True while inside the trigger tagged MainCamera; Update uses it to decide whether a landing
    /// clears hasJumped.
    /// </summary>
    private bool platformBound;

    public GameObject followingCamera;
    public GameObject platformParticles;
    public GameObject crateParticles;
    public GameObject effectStomp;
    public Sprite[] images;
    public int addToCoins;
    public GameObject jumpingCoin;
    public GameObject chestDestroyed;
    public GameObject efBum;
    public GameObject efBumText;
    public Text tDebug;
    public float jumpForce = 20f;

    void Start()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // SelectedCharacter runs 1 to 4, so character 1 uses images[0].
        spriteRenderer.sprite = images[GameManager.instance.SelectedCharacter-1];

        // Heavier characters get both more jump force and more gravity; any number other than 1 to
        // 3 falls to the last settings.
        if (GameManager.instance.SelectedCharacter == 1)
        {
            jumpForce = 17;
            rb.gravityScale = 2.4f;
        }
        else if (GameManager.instance.SelectedCharacter == 2)
        {
            jumpForce = 20;
            rb.gravityScale = 3.2f;
        }
        else if (GameManager.instance.SelectedCharacter == 3)
        {
            jumpForce = 23;
            rb.gravityScale = 4.4f;
        }
        else
        {
            jumpForce = 24;
            rb.gravityScale = 5f;
        }

        canDestroyPlatform = true;
    }

    void Awake ()
    {
        // rb is fetched here because Awake runs before Start, which sets its gravity.
        rb = GetComponent<Rigidbody2D>();
        Time.timeScale = 1;
    }

    void Update ()
    {
        if(hasJumped)
        {
            // A vertical speed of exactly zero counts as standing. The player is reparented to the
            // last landed platform so it moves with it, but hasJumped is cleared only outside the
            // camera trigger.
            if (rb.velocity.y == 0)
            {
                if (!platformBound && parent != null)
                {
                    hasJumped = false;
                    transform.SetParent(parent.transform);
                }
                else if (parent != null)
                {
                    transform.SetParent(parent.transform);
                }
            }
        }
    }

    public void Jump()
    {
        // A ground jump needs zero vertical speed and hasJumped clear; it also spawns the next
        // platform.
        if (rb.velocity.y == 0 && !hasJumped)
        {
            rb.velocity = new Vector2(0, jumpForce);
            hasJumped = true;
            GameplayController.instance.CreatePlatform();
            AudioManager.instance.PlayAudio("jump");
        }
        else if (rb.velocity.y < 0 && GameManager.instance.booster2)                                                            // BOOSTER 2 SCRIPT
        {
            // While falling with booster 2 set, the jump repeats once in mid air without a new
            // platform, and the booster is used up.
            rb.velocity = new Vector2(0, jumpForce);
            hasJumped = true;
            AudioManager.instance.PlayAudio("jump");
            GameManager.instance.booster2 = false;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Platform")
        {
            // Counts as a landing only when vertical speed is zero and GameplayController reports
            // more than one platform.
            if (rb.velocity.y == 0 && GameplayController.instance.countPlatforms > 1)
            {
                parent = other.gameObject;
                AudioManager.instance.PlayAudio("stomp");

                GameObject effectStompObj = Instantiate(effectStomp);
                effectStompObj.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 0.16f);
                effectStompObj.transform.SetParent(parent.transform);

                followingCamera.GetComponent<CameraController>().canMove = true;
                canDestroyPlatform = true;

                // Each landing pays coinsMultiplier coins and adds one point; with a multiplier of
                // 3 the floating label reads 3.
                addToCoins = GameplayController.instance.coinsMultiplier;

                GameManager.instance.currentCoins += addToCoins;

                GameObject aCoin = Instantiate(jumpingCoin);
                aCoin.transform.position = transform.position;
                aCoin.GetComponent<gotCoin>().text.text = addToCoins.ToString();
                GameManager.instance.currentPoints++;
            }
        }
    }

    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "Platform")
        {
            // Unparented first so that destroying the platform does not take the player with it.
            transform.SetParent(null);

            if (canDestroyPlatform)
            {
                GameObject aParticle = Instantiate(platformParticles);
                aParticle.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, 0);

                Destroy(other.gameObject);
                Destroy(aParticle, 1);

                canDestroyPlatform = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "MainCamera")
        {
            platformBound = true;
        }

        if (other.tag == "Bonus")
        {
            // Chests open only when hit while falling or still; with addCoins 5 and a multiplier
            // of 2 the chest pays 10.
            if (rb.velocity.y <= 0)
            {
                int chestCoins = (other.gameObject.GetComponent<Bonus>().addCoins) * GameplayController.instance.coinsMultiplier;

                if(parent != null)
                {
                    GameObject chestDestObj = Instantiate(chestDestroyed);
                    chestDestObj.transform.position = other.transform.position;
                    chestDestObj.transform.SetParent(parent.transform);    
                }
                
                GameManager.instance.currentCoins += chestCoins;

                GameObject aCoin = Instantiate(jumpingCoin);
                aCoin.transform.position = other.transform.position;
                aCoin.GetComponent<gotCoin>().text.text = chestCoins.ToString();

                GameObject aParticle = Instantiate(crateParticles);
                aParticle.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, 0);

                CreateBum(1, 0, other.transform);

                Destroy(other.gameObject);
                StartCoroutine(OpenedChest());
            }
        }

        if (other.tag == "Enemy")
        {
            // Booster 3 absorbs one enemy hit with a single effect and is used up; without it the
            // player is stopped and six scattered effects and a text appear. Either way the enemy
            // is deactivated.
            if (GameManager.instance.booster3)                                               // Booster 3 script
            {
                CreateBum(1, 0, transform);
                GameManager.instance.booster3 = false;
            }
            else
            {
                rb.velocity = new Vector2(0, 0);
                CreateBum(6, 1, transform);
                CreateBumText(transform);
            }
            other.gameObject.SetActive(false);
            if(other.name == "Enemy01")
                AudioManager.instance.PlayAudio("hitStar");

            if (other.name == "Enemy02")
                AudioManager.instance.PlayAudio("hitArrow");

            if (other.name == "Enemy03")
                AudioManager.instance.PlayAudio("hitBird");
        }

        // Matched by object name, not tag, and worth one coin without the multiplier.
        if(other.name == "CoinBonus")
        {
            Destroy(other.gameObject);
            GameManager.instance.currentCoins++;
            AudioManager.instance.PlayAudio("coin");
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "StopMovement")
        {
            followingCamera.GetComponent<CameraController>().canMove = false;
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "MainCamera")
        {
            platformBound = false;
        }
    }

    void CreateBum(int bumCount, float spread, Transform origin)
    {
        // Each effect is placed within spread of origin on both axes; Random.Range with ints
        // returns -2 to 1, so direction and spin vary by those steps.
        for(int i = 0; i < bumCount; i++)
        {
            GameObject aBum = Instantiate(efBum, new Vector3(origin.position.x + Random.Range(-spread, spread), origin.position.y + Random.Range(-spread, spread), 0), Quaternion.identity);
            aBum.GetComponent<MoveConstant>().toRight = Random.Range(-2, 2);
            aBum.GetComponent<MoveConstant>().toUp = Random.Range(-2, 2);
            aBum.GetComponent<RotateMe>().rotationMultiplier = Random.Range(-2, 2);
        }
    }

    void CreateBumText(Transform origin)
    {
        Instantiate(efBumText, new Vector3(origin.position.x, origin.position.y, 0), Quaternion.identity);
    }

    IEnumerator OpenedChest()
    {
        // Plays four coin sounds, waiting 0, 0.06, 0.12 and 0.18 seconds after each.
        for (int i = 0; i < 4; i++)
        {
            AudioManager.instance.PlayAudio("coin");
            yield return new WaitForSeconds(i * 0.06f);
        }
    }

}
