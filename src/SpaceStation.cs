/*
 * Shows and hides a station that follows and spins with the player's planet, by animating three
 * cutout values on its materials. PlayerManager starts the fade-in through Haveit and starts the
 * fade-out by setting die; the component then drives either fade on its own each frame and
 * deactivates itself when the fade-out completes.
 */
using UnityEngine;

public class SpaceStation : MonoBehaviour
{
    public Material stationMaterial1;
    public Material stationMaterial2;
    public Material stationMaterial3;
    public GameObject dieBoom1;
    public GameObject dieBoom2;
    /// <summary>
    /// Set by PlayerManager whenever the science level is not 4; it starts true so the station
    /// begins hidden.
    /// </summary>
    public bool die = true;
    public bool have = false;
    public GameObject playrtStar;
    public GameObject StationCollisionBoom;
    /// <summary>
    /// Read by PlayerManager so it calls Haveit only when the station is not already shown or
    /// fading in.
    /// </summary>
    public bool had = false;

    private float appearance1 = 1;
    private float appearance2 = 1;
    private float appearance3 = 1;

    private bool boom = false;

    // Start is called before the first frame update
    void Start()
    {
        // Starts inactive with all three cutouts at 1; Haveit reactivates it. Setting boom here
        // keeps the explosion from spawning before the station has ever appeared.
        gameObject.SetActive(false);
        stationMaterial1.SetFloat("_Cutout_Value", appearance1);
        stationMaterial2.SetFloat("_Cutout_Value", appearance2);
        stationMaterial3.SetFloat("_Cutout_Value", appearance3);
        boom = true;
        die = true;
        had = false;
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = playrtStar.transform.position;
        transform.Rotate(5 * Time.deltaTime, 20 * Time.deltaTime,15*Time.deltaTime);


        if(die == true && appearance2 < 1)
        {
            Die();
        }
        else if (die == true && appearance2 >= 1)
        {
            // Once the second cutout is back at 1 the object is turned off, so this Update stops
            // running until Haveit reactivates it, and had is cleared so PlayerManager can call
            // Haveit again.
            gameObject.SetActive(false);
            had = false;
        }

        if (have ==true && appearance1 > 0)
        {
            Haveit();
        }
        else if(have == true && appearance1 <= 0)
        {
            had = true;
        }

    }


    /// <summary>
    /// Runs the fade-out: explosions spawn once per appearance, the third cutout rises at half
    /// speed, the first rises alone up to 0.2, and after that the second rises as well until it
    /// reaches 1.
    /// </summary>
    public void Die()
    {
        die = true;
        have = false;

        if (boom == false)
        {
            Instantiate(dieBoom1, gameObject.transform);
            Instantiate(dieBoom2, gameObject.transform);
            boom = true;
        }


        if (appearance3 < 1)
        {
            appearance3 += 0.5f * Time.deltaTime;
            stationMaterial3.SetFloat("_Cutout_Value", appearance3);
        }
        
        if (appearance1 < 0.2)
        {
            appearance1 += 1 * Time.deltaTime;
            stationMaterial1.SetFloat("_Cutout_Value", appearance1);
        }
        else if (appearance1 >= 0.2 && appearance1 < 1)
        {
            appearance1 += 1 * Time.deltaTime;
            stationMaterial1.SetFloat("_Cutout_Value", appearance1);
            appearance2 += 1 * Time.deltaTime;
            stationMaterial2.SetFloat("_Cutout_Value", appearance2);

        }
        else if (appearance1 >= 1)
        {
            appearance2 += 1 * Time.deltaTime;
            stationMaterial2.SetFloat("_Cutout_Value", appearance2);

        }
    }


    /// <summary>
    /// Runs the fade-in in reverse order: the second cutout drops to 0 first, then the first
    /// follows, while the third drops at half speed. Clearing boom lets the next Die spawn its
    /// explosions.
    /// </summary>
    public void Haveit()
    {
        had = true;
        have = true;
        gameObject.SetActive(true);
        die = false;
        boom = false;

        if (appearance3 > 0)
        {
            appearance3 -= 0.5f * Time.deltaTime;
            stationMaterial3.SetFloat("_Cutout_Value", appearance3);
        }

        if (appearance2 > 0)
        {
            appearance2 -= 1 * Time.deltaTime;
            stationMaterial2.SetFloat("_Cutout_Value", appearance2);

        }
        else if (appearance2 <= 1)
        {
            appearance1 -= 1 * Time.deltaTime;
            stationMaterial1.SetFloat("_Cutout_Value", appearance1);
        }
    }


}
