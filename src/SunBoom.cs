using UnityEngine;

/// <summary>
/// Removes its effect object four seconds after it spawns.
/// </summary>
public class SunBoom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("DieBoom", 4);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void DieBoom()
    {
        Destroy(gameObject);
    }
}
