/*
 * A projectile fired by DeathStar. Birth activates it and sends it along the shooter's forward
 * axis. A hit on the Player sets the player's be2d flag and starts the camera shake. Timed calls
 * hide the projectile after 5 seconds and let its DeathStar fire again after 6.
 */
using UnityEngine;

public class DeathShoot : MonoBehaviour
{
    private Rigidbody myRigidbody;
    public float speed;
    public PlayerManager thePlayer;
    public DeathStar theDeathStar;
    public RFX4_CameraShake theCamera;


    // Start is called before the first frame update
    void Start()
    {
        // Start carries on after the deactivation, so myRigidbody is set before any Birth call.
        gameObject.SetActive(false);
        myRigidbody = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Birth(Transform theShooter)
    {
        gameObject.SetActive(true);
        // The velocity is the shooter's local forward direction scaled by speed, turned into world
        // space.
        myRigidbody.velocity = theShooter.TransformDirection(Vector3.forward * speed);
        Invoke("Die",5);
        // Reshoot is scheduled one second after Die, so Reload clears the DeathStar's flags only
        // after this shot has been hidden.
        Invoke("Reshoot", 6);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            thePlayer.be2d = true;
            theCamera.IsEnabled = true;
            theCamera.isPlaying = true;
        }
    }

    public void Die()
    {
        gameObject.SetActive(false);
    }

    void Reshoot()
    {
        theDeathStar.Reload();
    }
}
