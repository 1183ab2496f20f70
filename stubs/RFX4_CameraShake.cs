// Stand-in for RFX4_CameraShake, the camera shake of an effects package that no registry serves: not
// that package's code. While enabled and playing it jolts its object for a short time, then puts it
// back and stops playing.
using UnityEngine;

public class RFX4_CameraShake : MonoBehaviour
{
    public bool IsEnabled;
    public bool isPlaying;
    const float shakeTime = 0.3f;
    float shaken;
    Vector3 rest;

    void Update()
    {
        if (!IsEnabled || !isPlaying)
        {
            return;
        }
        if (shaken == 0)
        {
            rest = transform.position;
        }
        shaken += Time.deltaTime;
        if (shaken < shakeTime)
        {
            transform.position = rest + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
        }
        else
        {
            transform.position = rest;
            shaken = 0;
            isPlaying = false;
        }
    }
}
