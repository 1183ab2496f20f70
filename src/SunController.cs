/*
 * Places a sun of random size and position, pulls and heats the player while it stays inside the
 * sun's trigger, and spawns an explosion on any collision, with a heavy penalty if the player is
 * hit.
 */
using System;
using UnityEngine;

public class SunController : MonoBehaviour
{
    private int size;
    public float radious;
    public float power;
    public float hot;
    public GameObject boom;
    public RFX4_CameraShake theCamera;
    public PlayerManager thePlayerManager;
    private void Awake()
    {
        // The integer Range excludes its upper bound, so size is 7, 8 or 9, and the position falls
        // between -300 and 299 on x and -200 and 199 on y.
        size = UnityEngine.Random.Range(7, 10);
        gameObject.transform.position = new Vector3(UnityEngine.Random.Range(-300, 300), UnityEngine.Random.Range(-200, 200), 0f);
        gameObject.transform.localScale = new Vector3(size, size, size);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Heating falls off with the distance in the x-y plane: with hot at 1000 and a distance of 100
    /// the player gains 25 degrees per second.
    /// </summary>
    void beHot()
    {
        float sourceX = (transform.position.x - thePlayerManager.gameObject.transform.position.x) * (transform.position.x - thePlayerManager.gameObject.transform.position.x);
        float sourceY = (transform.position.y - thePlayerManager.gameObject.transform.position.y) * (transform.position.y - thePlayerManager.gameObject.transform.position.y);
        thePlayerManager.temperature += (15 + hot / (float)Math.Sqrt(sourceX + sourceY)) *Time.deltaTime;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            // The negative force pulls the player toward the sun instead of pushing it away.
            other.GetComponent<Rigidbody>().AddExplosionForce(-power, transform.position, radious);

            beHot();


        }
    }

    void OnCollisionEnter(Collision collision)
    {

        Vector3 pos = collision.contacts[0].point;
        Instantiate(boom, pos, gameObject.transform.rotation);

        if (collision.gameObject.tag == "Player")
        {
            theCamera.IsEnabled = true;
            theCamera.isPlaying = true;
            // A direct hit adds 500 degrees, costs half the health and keeps one tenth of the
            // population.
            thePlayerManager.temperature += 500;
            thePlayerManager.health -= 0.5f;
            thePlayerManager.population *= 0.1f;
        }
    }

}
