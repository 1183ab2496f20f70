/*
 * Drives the player's planet: each frame it ages the planet, cools or heats it, heals or damages
 * its look, grows or starves its population, turns population into science levels and checks the
 * loss conditions. Collisions with tagged objects feed it resources, seed life or cut health and
 * science, while Bigger is called from outside to step its size by quality. It shares state in
 * both directions: it writes the controller's speed and death flag, the land flags and the space
 * station's flags, and the sun and particle scripts write its temperature, health, population and
 * resource directly.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class PlayerManager : MonoBehaviour
{
    private Rigidbody myRigidbody;
    public GameObject collisionboom1;
    public RFX4_CameraShake theCamera;
    public GameObject ring1;
    public GameObject ring2;
    public GameObject ring3;
    public GameObject lifeSeedBoom1;
    public GameObject deathShootBoom;
    public PlayerController thePlayerController;
    public Material starMaterial;
    public LandController theLandController;
    public SpaceStation theSpaceStation;
    public UI theui;

    /// <summary>
    /// Kept in roughly 0 to 100 by the population step, but collisions and sun particles add to it
    /// first, so it can sit above 100 until the next populated frame clamps it.
    /// </summary>
    public float resource = 50f;
    public float temperature = 0;
    public int quality = 0;
    public float population = 0;
    private bool havePeople = false;
    private bool peopleDie = false;

    public float health = 1;
    private float trueScale = 1.5f;
    /// <summary>
    /// Target size; trueScale climbs toward it at 0.3 per second, so going from 1.5 to 1.8 takes
    /// about one second, and it never shrinks back.
    /// </summary>
    private float theScale = 1.5f;
    private float ringScale = 1f;
    private bool beSun = false;
    /// <summary>
    /// Emission brightness used once the planet becomes a sun; it runs from 0 to 1.
    /// </summary>
    private float color = 0;
    /// <summary>
    /// Value pushed to the material's "_Fix" float: moved toward 0 while health is above 0.5,
    /// toward 3 in the 0 to 0.5 band and toward 10 at 0 or below.
    /// </summary>
    private float appearance = 0;

    public float science = 0;
    public int scienceLevel = 0;

    /// <summary>
    /// Blend factor for the flattening in Be2D.
    /// </summary>
    private float flatness = 0;
    public bool be2d = false;
    private CapsuleCollider theCollider;

    public float theLifeTime = 0;
    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody>();
        theCollider=GetComponent<CapsuleCollider>();

        ring1.SetActive(false);
        ring2.SetActive(false);
        ring3.SetActive(false);

        // Starting speed; Bigger lowers it to 0.07, 0.04 and 0.01 as the planet grows.
        thePlayerController.moveSpeed = 0.1f;

        starMaterial.SetColor("_Emission", new Color(0f/255f,100f/255f, 171f/255f));
        starMaterial.SetFloat("_Fix", appearance);

        havePeople = false;
        peopleDie = false;
        scienceLevel = 0;
        population = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (thePlayerController.die==false)
        {
            // Advances at half the frame time, so it counts half-seconds of life and freezes once
            // the controller is marked dead.
            theLifeTime += 0.5f * Time.deltaTime;
        }
        

        if (trueScale < theScale)
        {
            trueScale += 0.3f * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(trueScale, trueScale, trueScale);
        }
        // Runs only until color reaches 1, so after about two seconds the emission stays white
        // and the rings stop shrinking.
        if (beSun==true && color < 1)
        {
            color += 0.5f * Time.deltaTime;
            ringScale -= 0.3f * Time.deltaTime;

            ring1.transform.localScale = new Vector3(ringScale, ringScale, ringScale);
            ring2.transform.localScale = new Vector3(ringScale, ringScale, ringScale);
            ring3.transform.localScale = new Vector3(ringScale, ringScale, ringScale);
            starMaterial.SetColor("_Emission", new Color(color, color, color));

            temperature += 1500 * Time.deltaTime;
        }

        // Without a sun the planet cools at 10 degrees per second, stopping once it reaches -270
        // (it may end slightly below).
        if (temperature > -270 && beSun==false)
        {
            temperature -= 10 * Time.deltaTime;
            
        }
        // Healing needs land and a temperature between -170 and 170; at 0.05 per second, going
        // from 0.2 back to 1 takes 16 seconds.
        if (theLandController.haveLand == true && temperature <= 170 && temperature >= -170 && health < 1)
        {
            health += 0.05f * Time.deltaTime;
        }

        if (health > 0.5 && appearance > 0)
        {
            appearance -= 3*Time.deltaTime;
            starMaterial.SetFloat("_Fix", appearance);
        }
        else if (health <= 0.5 && health > 0)
        {
            if(appearance < 3)
            {
                appearance += 3*Time.deltaTime;
                starMaterial.SetFloat("_Fix", appearance);
            }
            else if(appearance > 3)
            {
                appearance -= 3 * Time.deltaTime;
                starMaterial.SetFloat("_Fix", appearance);
            }
        }
        else if (health <= 0 && appearance < 10)
        {
            appearance += 3*Time.deltaTime;
            starMaterial.SetFloat("_Fix", appearance);
        }

        if (havePeople == true)
        {
            People();
            // Checked before the resource step, so a population that drops to zero this frame is
            // only cleared next frame; the frame that clears it skips the resource step.
            if (population <= 0)
            {
                havePeople = false;
                peopleDie = true;
                scienceLevel = 0;
                science = 0;
                population = 0;

            }

            else if (resource <= 0)
            {
                resource = 0;
                population -= 1 * Time.deltaTime;

            }
            else if (resource > 0 && resource <= 100)
            {

                // Population eats resource and makes science: with population 2, resource falls
                // 0.6 per second and science rises 2 per second, so a level is gained in 50
                // seconds.
                resource -= population * 0.3f * Time.deltaTime;
                science += (1 + population * 0.5f) * Time.deltaTime;
            }
            else if (resource > 100)
            {
                resource = 100;

            }

            // A full bar resets science and raises the level up to 4; at level 4 science is held
            // at 100 instead.
            if (science >= 100 && scienceLevel < 4)
            {
                science = 0;
                scienceLevel += 1;
            }
            else if (science >= 100 && scienceLevel >= 4)
            {
                science = 100;
            }
            else if (science < 0 && scienceLevel > 1)
            {
                scienceLevel -= 1;
                science = 0;
            }
            else if (science < 0 && scienceLevel == 1)
            {
                science = 0;
            }


        }

        // Haveit sets had at once, so this calls it on one frame only; the station's own Update
        // carries on the fade-in.
        if (scienceLevel == 4 && theSpaceStation.had == false && beSun == false)
        {
            theSpaceStation.Haveit();
        }
        // Any level other than 4 marks the station for its fade-out, which it runs itself.
        if(scienceLevel != 4 && theSpaceStation.die == false)
        {
            theSpaceStation.die = true;
        }

        if(be2d && flatness < 1)
        {
            Be2D();
        }

        // Becoming a sun, going flat or losing all health ends the game; this runs every frame the
        // condition holds, so IsDie is called repeatedly.
        if(beSun || be2d || health <= 0)
        {
            thePlayerController.die = true;
            theui.IsDie();
        }
    }

    /// <summary>
    /// Sets a target size, shows a ring and lowers speed from the quality bracket: 4 to 6, 7 to 9
    /// and 10 to 12 pick the three stages, exactly 13 makes the planet a sun, and other values
    /// change nothing. Earlier rings stay active as later ones are shown.
    /// </summary>
    public void Bigger()
    {
        if (be2d == true)
            return;


        if (quality > 3 && quality < 7)
        {
            theScale = 1.8f;

            ring1.SetActive(true);

            thePlayerController.moveSpeed = 0.07f;
        }
        else if (quality >= 7 && quality < 10)
        {
            theScale = 2.1f;

            ring2.SetActive(true);

            thePlayerController.moveSpeed = 0.04f;
        }
        else if (quality >= 10 && quality < 13)
        {
            theScale = 2.4f;

            ring3.SetActive(true);

            thePlayerController.moveSpeed = 0.01f;
        }
        else if(quality == 13)
        {
            // Turning into a sun removes the land, kills the station and empties the population;
            // Update then flags the player as dead.
            beSun = true;

            theScale = 2.7f;

            theLandController.haveLand = false;
            theLandController.landDispear = true;
            theSpaceStation.die = true;
            population = 0;
        }

    }

    /// <summary>
    /// Changes population by science level: between -100 and 100 degrees it grows fastest at level
    /// 3 (1 per second), outside that band it shrinks, from 0.5 per second at level 1 to 0.1 at
    /// level 5. Level 0 has no branch, so population does not change.
    /// </summary>
    public void People()
    {
        if(scienceLevel == 1 && temperature <= 100 && temperature >= -100)
        {
            population += 0.05f*Time.deltaTime;

        }
        else if (scienceLevel == 2 && temperature <= 100 && temperature >= -100)
        {
            population += 0.2f * Time.deltaTime;
        }
        else if (scienceLevel == 3 && temperature <= 100 && temperature >= -100)
        {
            population += 1f * Time.deltaTime;
        }
        else if (scienceLevel == 4 && temperature <= 100 && temperature >= -100)
        {
            population += 0.2f * Time.deltaTime;
        }
        else if (scienceLevel == 5 && temperature <= 100 && temperature >= -100)
        {
           
            population += 0.1f * Time.deltaTime;
        }

        else if(scienceLevel == 1 && (temperature > 100 || temperature<-100 ))
        {
            population -= 0.5f * Time.deltaTime;
        }
        else if (scienceLevel == 2 && (temperature > 100 || temperature < -100))
        {
            population -= 0.4f * Time.deltaTime;
        }
        else if (scienceLevel == 3 && (temperature > 100 || temperature < -100))
        {
            population -= 0.3f * Time.deltaTime;
        }
        else if (scienceLevel == 4 && (temperature > 100 || temperature < -100))
        {
            population -= 0.2f * Time.deltaTime;
        }
        else if (scienceLevel == 5 && (temperature > 100 || temperature < -100))
        {
            population -= 0.1f * Time.deltaTime;
        }
    }

    /// <summary>
    /// flatness grows by 0.01 per second, so the flattening lerp is slow and stops once flatness
    /// reaches 1.
    /// </summary>
    public void Be2D()
    {
        // Rotation is frozen so the flattened shape keeps its facing, and the collider is turned
        // off so nothing hits it any more.
        myRigidbody.freezeRotation = true;
        flatness += 0.01f * Time.deltaTime;
        gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, new Vector3(0.1f, 20f, 20f), flatness);

        theCollider.enabled = false;
    }
    private void OnCollisionEnter(Collision collision)
    {
        // Takes the first contact point as the spot where the effect spawns.
        Vector3 pos = collision.contacts[0].point;

        if (collision.gameObject.tag == "Mete")
        {
            theCamera.IsEnabled = true;
            theCamera.isPlaying = true;
            Instantiate(collisionboom1, pos, gameObject.transform.rotation);

            if (resource < 100)
                resource += 20;
        }

        if (collision.gameObject.tag == "LifeSeed")
        {
            theCamera.IsEnabled = true;
            theCamera.isPlaying = true;
            Instantiate(lifeSeedBoom1, pos, gameObject.transform.rotation);

            // A seed in the -100 to 100 band restores missing land and people, starting science at
            // level 1; if both are already present it gives 10 science instead. Outside the band
            // only message 3 is shown.
            if(theLandController.haveLand == false && temperature>=-100 && temperature<= 100)
            {
                theLandController.landDispear = false;
                theLandController.haveLand = true;
                havePeople = true;
                if(scienceLevel == 0)
                {
                    scienceLevel = 1;
                }

                theui.InforMation(4);
            }
            else if(theLandController.haveLand == true && temperature >= -100 && temperature <= 100 && havePeople == false)
            {
                havePeople = true;
                if (scienceLevel == 0)
                {
                    scienceLevel = 1;
                }

            }
            else if(theLandController.haveLand == true && temperature >= -100 && temperature <= 100 && havePeople == true)
            {
                science += 10;
            }
            else if(temperature>100 || temperature < -100)
            {
                theui.InforMation(3);
            }
        }

        if(collision.gameObject.tag=="DeathStar")
        {
            theCamera.IsEnabled = true;
            theCamera.isPlaying = true;
            // Below level 4 a hit costs 0.8 health, so a second hit from full health drops it to
            // -0.6 and ends the game; at level 4 it costs 100 science instead, which pushes the
            // level down on the next populated frame.
            if(scienceLevel < 4)
            {
                health -= 0.8f;
            }
            if(scienceLevel == 4)
            {
                science -= 100;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Shoot")
        {
            // The effect is parented to the planet so it follows it.
            Instantiate(deathShootBoom, gameObject.transform);
        }
    }
    
}
