/*
 * Spins an object slowly about its own y axis. It grows or shrinks the object uniformly when other
 * code sets haveLand or landDispear.
 */
using UnityEngine;

public class LandController : MonoBehaviour
{
    public bool haveLand;
    public bool landDispear;
    /// <summary>
    /// The scale runs between 0.05 and about 0.5133. At 0.2566 per second, a full grow or shrink
    /// takes about 1.8 seconds.
    /// </summary>
    float landScale = 0.05f;
    // Start is called before the first frame update
    void Start()
    {
        haveLand = false;
        landDispear = false;
        gameObject.transform.localScale = new Vector3(landScale, landScale, landScale);
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 10 degrees per second whatever the flags are.
        transform.Rotate(0, 10 * Time.deltaTime, 0, Space.Self);
        // The bound is checked before each step, so the last step can land slightly past it. While
        // both flags are set and the scale is between the bounds, the two steps cancel out.
        if (haveLand && landScale < 0.5133f)
        {
            landScale += 0.2566f * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(landScale, landScale, landScale);
        }
        if(landDispear && landScale > 0.05f)
        {
            landScale -= 0.2566f * Time.deltaTime;
            gameObject.transform.localScale = new Vector3(landScale, landScale, landScale);
        }
    }
}
