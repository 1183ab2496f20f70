/*
 * An enemy that hovers at an offset from the player, charges a red glow, fires a DeathShoot, and
 * dissolves and respawns when hit. OnTriggerStay sets shoot, and Update then calls PreShoot, which
 * calls Shoot one second later. The glow rises during the charge and falls after firing. The
 * shot's delayed Reshoot calls Reload, which clears the three flags for the next cycle.
 * FixedUpdate picks the follow target from id, and Update steers toward it only once the player's
 * scienceLevel is at least 2.
 */
using UnityEngine;

public class DeathStar : MonoBehaviour
{
    public GameObject theShooter;
    public DeathShoot theShoot;
    public Material deathStarMaterial;
    public Material deathStarMaterial1;
    public Material deathStarMaterial2;
    public bool shoot;
    bool shooting;
    bool shooted;
    float glow;
    public GameObject thePlayer;
    public PlayerManager thePlayerManager;
    public GameObject dieParticle;
    public float followTime;
    public int id;
    Vector3 target;
    Vector2 velocity;
    bool die;
    float dissolve = 0;
    Vector3 birthPlace;
    public SphereCollider theCollider;

    bool follow = true;

    // Start is called before the first frame update
    void Start()
    {
        // Resets emission and cutout so the star starts fully visible and unlit, whatever values
        // the materials last held.
        deathStarMaterial.SetColor("_Emission", new Color(0, 0, 0));
        deathStarMaterial.SetFloat("_Cutout_Value", 0);
        deathStarMaterial2.SetFloat("_Cutout_Value", 0);
        deathStarMaterial1.SetFloat("_Cutout_Value", 0);
        // Kept so that the end of the dissolve can return the star to this spot.
        birthPlace = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Dissolving takes about one second: dissolve rises by 1 per second, driving emission toward
        // red and the cutout from 0 to 1.
        if(die && dissolve < 1)
        {
            dissolve += 1 * Time.deltaTime;
            deathStarMaterial.SetColor("_Emission", new Color(Mathf.Lerp(deathStarMaterial.color.r,1,dissolve), 0, 0));
            deathStarMaterial.SetFloat("_Cutout_Value", Mathf.Lerp(0,1, dissolve));
            deathStarMaterial1.SetFloat("_Cutout_Value", Mathf.Lerp(0, 1, dissolve));
            deathStarMaterial2.SetFloat("_Cutout_Value", Mathf.Lerp(0, 1, dissolve));
            // The collider stays off until the reset below, so no further collisions register
            // while the star dissolves.
            theCollider.enabled = false;
        }
        // This check runs in the same frame as the branch above. The frame in which dissolve
        // reaches 1 therefore also moves the star back, clears the material values and re-enables
        // the collider.
        if(die && dissolve >= 1)
        {
            gameObject.transform.position = birthPlace;
            dissolve = 0;
            deathStarMaterial.SetColor("_Emission", new Color(0, 0, 0));
            deathStarMaterial.SetFloat("_Cutout_Value", 0);
            deathStarMaterial1.SetFloat("_Cutout_Value", 0);
            deathStarMaterial2.SetFloat("_Cutout_Value", 0);
            theCollider.enabled = true;
            die = false;
        }
        // Faces the player every frame, with world right as the up hint, including while the star
        // dissolves.
        gameObject.transform.LookAt(thePlayer.transform,Vector3.right);

        // PreShoot sets shooting, so this branch runs once per cycle. A new charge can begin only
        // after Reload clears shooting.
        if (shoot && !shooting && !die)
        {
            PreShoot();
        }
        else if(shoot && shooting && glow < 1 && !shooted && !die)
        {
            // At 1 per second, the emission reaches full red after about a second, which matches
            // the one-second delay before Shoot.
            glow += 1 * Time.deltaTime;
            deathStarMaterial.SetColor("_Emission", new Color(Mathf.Lerp(0, 1, glow), 0, 0));
        }
        else if (shoot && shooted && glow > 0 && shooting && !die)
        {
            // glow may dip below 0 here; the glow-up branch then restarts from that value on the
            // next cycle.
            glow -= 4 * Time.deltaTime;
            deathStarMaterial.SetColor("_Emission", new Color(Mathf.Lerp(0, 1, glow), 0, 0));
        }

        // SmoothDamp moves only x and y toward target and keeps z. The velocity fields carry the
        // per-axis speed from frame to frame. Below scienceLevel 2 the star stays where it is.
        if(!die && thePlayerManager.scienceLevel >=2)
        {
            transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, target.x, ref velocity.x,followTime),
                        Mathf.SmoothDamp(transform.position.y, target.y, ref velocity.y, followTime), transform.position.z);
        } 

    }

    private void FixedUpdate()
    {
        // Offsets from the player by id: id 1 sits 7 right and 3 below, id 2 sits 7 left and 3
        // below, id 3 sits 5 above, and id 4 sits 5 below. Any other id leaves target unchanged,
        // and target starts at the zero vector.
        if (id == 1)
        {
            target = new Vector3(thePlayer.transform.position.x + 7, thePlayer.transform.position.y - 3,thePlayer.transform.position.z);
        }
        else if(id == 2)
        {
            target = new Vector3(thePlayer.transform.position.x -7, thePlayer.transform.position.y - 3, thePlayer.transform.position.z);
        }
        else if (id == 3)
        {
            target = new Vector3(thePlayer.transform.position.x, thePlayer.transform.position.y+5, thePlayer.transform.position.z);
        }
        else if (id == 4)
        {
            target = new Vector3(thePlayer.transform.position.x, thePlayer.transform.position.y-5,thePlayer.transform.position.z);
        }
    }

    public void PreShoot()
    {
        shooting = true;
        // Shoot runs one second later. It sets shooted, which switches Update from raising the
        // glow to lowering it.
        Invoke("Shoot", 1);
    }

    public void Shoot()
    {
        shooted = true;
        // The projectile is moved to the muzzle before Birth sets its velocity from the muzzle's
        // forward direction.
        theShoot.transform.position = theShooter.transform.position;
        theShoot.Birth(theShooter.transform);
    }

    public void Reload()
    {
        // Runs through DeathShoot after each shot. shoot is set again by the next OnTriggerStay,
        // as long as the player is still inside the trigger.
        shoot = false;
        shooting = false;
        shooted = false;
    }

    void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player")
        {
            shoot = true;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Sun")
        {
            die = true;
            // The particle is parented to the star, so it follows the star, including the jump
            // back to birthPlace.
            Instantiate(dieParticle, gameObject.transform);
        }
    }
}
