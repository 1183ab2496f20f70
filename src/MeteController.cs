/*
 * A pooled meteor that GameManager launches in waves. Birth counts it in meteNumber, places it
 * within 50 units of the player on each axis and aims it toward the player. Birth also schedules
 * Dying after ten seconds; Dying narrows the meteor and its trail, and Die then hides it one
 * second later and lowers the count. Hitting the Player applies damage and other effects to
 * PlayerManager. Entering a Ring trigger lowers damage, and entering a SpaceStation trigger sets
 * it to zero.
 */
using UnityEngine;

public class MeteController : MonoBehaviour
{
    private Rigidbody myRigidbody;
    float speedX;
    float speedY;
    float birthX;
    float birthY;
    public GameManager theGameManager;
    bool dying;
    float thisScale;
    public PlayerManager thePlayerManager;
    public TrailRenderer theTrail;
    /// <summary>
    /// Reset to 0.3 on each Birth. Each Ring entry subtracts 0.1 while damage is above zero, and a
    /// SpaceStation sets it to 0.
    /// </summary>
    public float damage;
    public GameObject thePlayer;
    public GameObject StarCollisionBoom2;
    public AudioSource meteMusic;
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
            // Over the one second before Die, the scale drops by 0.1, from 0.1 to about 0. The
            // trail width drops from 0.14 to about 0 in the same time.
            thisScale -= 0.1f * Time.deltaTime;
            theTrail.startWidth -= 0.14f * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(thisScale, thisScale, thisScale);
        }

    }

    public void Birth()
    {
        damage = 0.3f;
        theGameManager.meteNumber++;
        dying = false;
        thisScale = 0.1f;
        theTrail.startWidth = 0.14f;
        birthX = Random.Range(thePlayer.transform.position.x - 50, thePlayer.transform.position.x + 50);
        birthY = Random.Range(thePlayer.transform.position.y - 50, thePlayer.transform.position.y + 50);
        speedX = 0;
        // An integer draw of -10 to 9, retried until speedX is at least 5 or at most -5.
        while (speedX < 5 && speedX > -5)
        {
            speedX = Random.Range(-10, 10);
        }
        // A draw of -6 to 5. The sign flips below turn each axis toward the player's position.
        speedY = Random.Range(-6, 6);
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
        myRigidbody.velocity = new Vector3(speedX, speedY, 0f);
        Invoke("Dying", 10);
    }

    public void Die()
    {
        theGameManager.meteNumber--;
        gameObject.SetActive(false);
    }

    public void Dying()
    {
        dying = true;
        Invoke("Die", 1);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            meteMusic.Play();
            // Cancels the pending Dying or Die, so Die and its count decrement run only once for
            // this hit.
            CancelInvoke();
            Die();
            // quality and Bigger apply on every hit; health drops by whatever damage is left.
            thePlayerManager.quality++;
            thePlayerManager.Bigger();
            thePlayerManager.health -= damage;
            if (thePlayerManager.scienceLevel == 4)
            {
                thePlayerManager.science -= 30;
            }
            // Population is cut only while damage is above zero. For example, after one Ring pass,
            // damage is 0.2, so a population of 100 drops to 70.
            if (damage > 0)
            {
                thePlayerManager.population *= 0.7f;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Ring")
        {
            // Each Ring entry also spawns the collision effect, parented to the meteor.
            Instantiate(StarCollisionBoom2, gameObject.transform);
            if(damage > 0)
            {
                damage -= 0.1f;
            }
        }
        if(other.tag == "SpaceStation")
        {
            damage = 0;
        }
    }
}
