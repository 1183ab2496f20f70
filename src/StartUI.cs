/*
 * Runs the start menu: it swaps the triangle object with the information or help panels, starts
 * the game and saves language, graphics and cloud choices to PlayerPrefs. Each settings button
 * saves its value and reloads the "Star" scene, where Start reads the cloud flag again and shows
 * the matching set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartUI : MonoBehaviour
{
    public GameObject theInformation;
    public GameObject theHelp;
    public GameObject sanjiao;
    public GameObject cloudSet1;
    public GameObject cloudSet2;
    private int cloudOpen;

    void Start()
    {
        sanjiao.SetActive(true);
        theInformation.SetActive(false);
        theHelp.SetActive(false);

        // Defaults to 0 when the key was never saved, so the first cloud set is shown; values
        // other than 0 and 1 leave both sets as the scene has them.
        cloudOpen = PlayerPrefs.GetInt("CloudOpen", 0);

        if (cloudOpen == 0)
        {
            cloudSet1.SetActive(true);
            cloudSet2.SetActive(false);
        }
        else if (cloudOpen == 1)
        {
            cloudSet1.SetActive(false);
            cloudSet2.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartGame()
    {
        SceneManager.LoadScene("Space");
    }

    public void Infotmation()
    {
        sanjiao.SetActive(false);
        theInformation.SetActive(true);
    }

    public void InfotmationBack()
    {
        sanjiao.SetActive(true);
        theInformation.SetActive(false);
    }

    public void Help()
    {
        sanjiao.SetActive(false);
        theHelp.SetActive(true);
    }

    public void HelpBack()
    {
        sanjiao.SetActive(true);
        theHelp.SetActive(false);
    }

    public void SetChinese()
    {
        // Language is stored as 1, 2 or 3 under "languageID"; this scene does not read it.
        PlayerPrefs.SetInt("languageID", 1);
        SceneManager.LoadScene("Star");
    }

    public void SetEnglish()
    {
        PlayerPrefs.SetInt("languageID", 2);
        SceneManager.LoadScene("Star");
    }

    public void SetJapanese()
    {
        PlayerPrefs.SetInt("languageID", 3);
        SceneManager.LoadScene("Star");
    }

    public void SetCgLow()
    {
        // Graphics quality is stored as 1, 2 or 3 under "CgSet"; this scene does not read it.
        PlayerPrefs.SetInt("CgSet", 1);
        SceneManager.LoadScene("Star");
    }

    public void SetCgMid()
    {
        PlayerPrefs.SetInt("CgSet", 2);
        SceneManager.LoadScene("Star");
    }

    public void SetCgHigh()
    {
        PlayerPrefs.SetInt("CgSet", 3);
        SceneManager.LoadScene("Star");
    }

    public void CloudOpen()
    {
        PlayerPrefs.SetInt("CloudOpen", 1);
        SceneManager.LoadScene("Star");
    }

    public void CloudClose()
    {
        PlayerPrefs.SetInt("CloudOpen", 0);
        SceneManager.LoadScene("Star");
    }

}
