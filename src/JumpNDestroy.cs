/*
 * On creation, launches the object with upward speed jumpUp and a random sideways speed within
 * ±jumpSide, then destroys it after destroyIn seconds.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]

public class JumpNDestroy : MonoBehaviour
{
    private Rigidbody2D rb;
    public float jumpUp = 5;
    public float jumpSide = 0.5f;

    public float destroyIn = 2;


    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(Random.Range(-1*jumpSide,jumpSide),jumpUp);
        Destroy(this.gameObject,destroyIn);
    }
}
