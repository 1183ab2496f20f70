using UnityEngine;
using UnityEngine.UI;

public class MyText : MonoBehaviour
{
    public Text theText;
    public string chinese;
    public string english;
    public string japanese;
    int language;
    // Start is called before the first frame update
    void Start()
    {
        // Language 1 is Chinese, 2 English (also the default), 3 Japanese; other values leave the
        // text as placed in the scene.
        language = PlayerPrefs.GetInt("languageID", 2);
        if(language == 1)
        {
            theText.text = chinese;
        }
        else if(language == 2)
        {
            theText.text = english;
        }else if(language == 3)
        {
            theText.text = japanese;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
