using UnityEngine;

public class MusicController : MonoBehaviour
{
    public float stopTime;
    public float startTime;
    public bool isPlaying;
    float st = 0f;
    float stat = 0;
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
        if(st > 0)
        {
            st -= 1*Time.deltaTime;
            // With stopTime 2, one second after Stop gives st 1 and volume 0.5.
            theSource.volume = Mathf.Lerp(0, 1, st / stopTime);
        }
        if(stat > 0)
        {
            stat -= 1 * Time.deltaTime;
            theSource.volume = Mathf.Lerp(1, 0, stat / startTime);
        }
    }

    public void Stop()
    {
        st = stopTime;
    }

    /// <summary>
    /// Playback starts before the fade-in counter is set, so it may begin at the last volume until
    /// the next physics step.
    /// </summary>
    public void Play()
    {
        theSource.Play();
        stat = startTime;
    }
}
