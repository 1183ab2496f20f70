/*
 * Keeps a ring on the player's planet and spins it about its own axes at a speed and pattern
 * chosen by its number.
 */
using UnityEngine;

public class StarRingController : MonoBehaviour
{
    public GameObject playrtStar;
    public int number;
    public float rotateSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = playrtStar.transform.position;
        // Ring 1 turns at three times rotateSpeed, ring 2 at twice and ring 3 at once, each about
        // a different pair of axes; any other number only follows the planet.
        if(number == 1)
        {
            transform.Rotate(0, -rotateSpeed*3 * Time.deltaTime,  rotateSpeed*3*Time.deltaTime, Space.Self);

        }else if(number == 2)
        {
            transform.Rotate(rotateSpeed * 2 * Time.deltaTime, rotateSpeed * 2 * Time.deltaTime,0, Space.Self);
        }
        else if(number == 3)
        {
            transform.Rotate(-rotateSpeed  * Time.deltaTime, 0 , -rotateSpeed * Time.deltaTime, Space.Self);
        }

    }
}
