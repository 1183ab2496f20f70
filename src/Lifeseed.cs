/*
 * A collectible that GameManager spawns near the player. Birth places it at random within 20 units
 * horizontally and 15 vertically of the player, aims it roughly toward the player and grows it.
 * Dying, called ten seconds later, starts a shrink, and Die hides it one second after that.
 * Touching the Player cancels those timers, hides the seed at once and plays a sound. Birth and
 * Die keep GameManager.lifeSeedNumber in step, and that count triggers the next spawn.
 */
using UnityEngine;

public class Lifeseed : MonoBehaviour
{
    private Rigidbody myRigidbody;
    float speedX;
    float speedY;
    float birthX;
    float birthY;
    public GameManager theGameManager;
    bool dying;
    bool birthing;
    /// <summary>
    /// Set by Die so that a Dying call arriving afterward does nothing.
    /// </summary>
    bool Died;
    float thisScale;
    public PlayerManager thePlayerManager;
    public GameObject thePlayer;
    public AudioSource LifeSeedMusic;
    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody>();
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (dying)
        {
            thisScale -= 1 * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(thisScale, thisScale, thisScale);
        }
        if (birthing && thisScale < 1)
        {
            thisScale += 1 * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(thisScale, thisScale, thisScale);
        }
    }

    public void Birth()
    {
        theGameManager.lifeSeedNumber++;
        dying = false;
        Died = false;
        thisScale = 0.1f;
        birthX = Random.Range(thePlayer.transform.position.x - 20, thePlayer.transform.position.x + 20);
        birthY = Random.Range(thePlayer.transform.position.y - 15, thePlayer.transform.position.y + 15);
        speedX = 0;
        // Integer Random.Range returns -5 to 4, so the loop retries until speedX is at least 2 or
        // at most -2.
        while (speedX < 1.5 && speedX > -1.5)
        {
            speedX = Random.Range(-5, 5);
        }
        // Also an integer draw, from -3 to 2, so speedY can be zero.
        speedY = Random.Range(-3, 3);
        // The signs are flipped so that each axis heads back toward the player's position. For
        // example, a seed born to the right of the player with speedX 3 gets speedX -3.
        if (birthX > thePlayer.transform.position.x && speedX > 0)
        {
            speedX = -speedX;
        }
        else if (birthX < thePlayer.transform.position.x && speedX < 0)
        {
            speedX = -speedX;
        }
        if (birthY > thePlayer.transform.position.y && speedY > 0)
        {
            speedY = -speedY;
        }
        else if (birthY < thePlayer.transform.position.y && speedY < 0)
        {
            speedY = -speedY;
        }
        gameObject.transform.position = new Vector3(birthX, birthY, 0f);
        gameObject.transform.localScale = new Vector3(thisScale, thisScale, thisScale);
        gameObject.SetActive(true);
        birthing = true;
        myRigidbody.velocity = new Vector3(speedX, speedY, 0f);
        // Growth from 0.1 at 1 per second reaches 1 in about 0.9 seconds. The shrink started at
        // ten seconds then brings the scale from about 1 to about 0 just as Die hides the seed.
        Invoke("Dying", 10);

    }

    public void Die()
    {
        Died = true;
        theGameManager.lifeSeedNumber--;
        gameObject.SetActive(false);
    }



    public void Dying()
    {
        // Stops the growth so it does not work against the shrink.
        birthing = false;
        if (!Died)
        {
            dying = true;
            Invoke("Die", 1);
        }
        else
        {
            return;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Drops the pending Dying or Die, so the count goes down only once for this pickup.
            CancelInvoke();
            Die();
            LifeSeedMusic.Play();
        }
    }
}
