/*
 * Applies two saved display settings once, when the scene starts. A level read from PlayerPrefs
 * decides how many of the three star objects are shown, and a separate flag decides whether
 * xingyun is shown.
 */
using UnityEngine;

public class CGsetting : MonoBehaviour
{
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject xingyun;

    int CGset;
    int cloudOpen;
    // Start is called before the first frame update
    void Start()
    {
        // With nothing saved, the default of 2 applies: star2 and star3 are shown and star4 is
        // hidden. Any value other than 1, 2 or 3 leaves all three objects as the scene set them.
        CGset = PlayerPrefs.GetInt("CgSet", 2);
        cloudOpen = PlayerPrefs.GetInt("CloudOpen", 0);
        if (CGset == 1)
        {
            star2.SetActive(false);
            star3.SetActive(false);
            star4.SetActive(false);
        }
        else if (CGset == 2)
        {
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);
        }
        else if (CGset == 3)
        {
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);
        }

        // A value other than 0 or 1 leaves xingyun in its scene state.
        if (cloudOpen == 0)
        {
            xingyun.SetActive(false);
        }
        else if (cloudOpen == 1)
        {
            xingyun.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
