using UnityEngine;

public class MusicController : MonoBehaviour
{
    public float stopTime;
    public float startTime;
    public bool isPlaying;
    float fadeOut = 0f;
    float fadeIn = 0;
    AudioSource theSource;
    // Start is called before the first frame update
    void Start()
    {
        theSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Volume ramps are counted in seconds: Stop fades from 1 to 0 over stopTime, Play rises from 0
    /// to 1 over startTime.
    /// </summary>
    private void FixedUpdate()
    {
        if(fadeOut > 0)
        {
            fadeOut -= 1*Time.deltaTime;
            // With stopTime 2, one second after Stop gives fadeOut 1 and volume 0.5.
            theSource.volume = Mathf.Lerp(0, 1, fadeOut / stopTime);
        }
        if(fadeIn > 0)
        {
            fadeIn -= 1 * Time.deltaTime;
            theSource.volume = Mathf.Lerp(1, 0, fadeIn / startTime);
        }
    }

    public void Stop()
    {
        fadeOut = stopTime;
    }

    /// <summary>
    /// Playback starts before the fade-in counter is set, so it may begin at the last volume until
    /// the next physics step.
    /// </summary>
    public void Play()
    {
        theSource.Play();
        fadeIn = startTime;
    }
}
