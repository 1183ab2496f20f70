/*
 * Spawns meteors in waves and a single life seed, using counts that the spawned objects keep. Each
 * MeteController and the Lifeseed raise their count in Birth and lower it in Die. Update watches
 * each count through a small three-state flag. When a count drops to zero, it schedules one spawn
 * call: MeteBirth after one second, or LifeSeedBirth after ten. MeteBirth draws a random number
 * and launches a prefix of the 45 meteor slots whose size depends on the draw. Once the spawned
 * objects raise the count, the flag returns to waiting.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Raised by each MeteController.Birth and lowered by each Die, so it tracks how many meteors
    /// are in flight.
    /// </summary>
    public int meteNumber;
    /// <summary>
    /// The same kind of count for the life seed, kept by Lifeseed.Birth and Die.
    /// </summary>
    public int lifeSeedNumber;
    /// <summary>
    /// The last value drawn in MeteBirth, between 1 and 22.
    /// </summary>
    public int meteSeed;
    /// <summary>
    /// Wave state. 0 waits for meteNumber to reach zero. 1 means a wave must be scheduled. 2 means
    /// a wave is scheduled but has not spawned yet.
    /// </summary>
    public int meteRain;
    /// <summary>
    /// A pool of 45 meteors. Every wave uses a consecutive run from mete1 up to some meteN, so the
    /// low-numbered slots are used in every wave and mete45 only in the largest.
    /// </summary>
    public MeteController mete1;
    public MeteController mete2;
    public MeteController mete3;
    public MeteController mete4;
    public MeteController mete5;
    public MeteController mete6;
    public MeteController mete7;
    public MeteController mete8;
    public MeteController mete9;
    public MeteController mete10;
    public MeteController mete11;
    public MeteController mete12;
    public MeteController mete13;
    public MeteController mete14;
    public MeteController mete15;
    public MeteController mete16;
    public MeteController mete17;
    public MeteController mete18;
    public MeteController mete19;
    public MeteController mete20;
    public MeteController mete21;
    public MeteController mete22;
    public MeteController mete23;
    public MeteController mete24;
    public MeteController mete25;
    public MeteController mete26;
    public MeteController mete27;
    public MeteController mete28;
    public MeteController mete29;
    public MeteController mete30;
    public MeteController mete31;
    public MeteController mete32;
    public MeteController mete33;
    public MeteController mete34;
    public MeteController mete35;
    public MeteController mete36;
    public MeteController mete37;
    public MeteController mete38;
    public MeteController mete39;
    public MeteController mete40;
    public MeteController mete41;
    public MeteController mete42;
    public MeteController mete43;
    public MeteController mete44;
    public MeteController mete45;
    public Lifeseed lifeSeed;
    /// <summary>
    /// The wave state for the life seed, with the same three values as meteRain.
    /// </summary>
    public int lifeSeedRain;

    public PlayerController thePlayerController;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // These checks cycle the state. With no meteors and state 0, it becomes 1. Any live meteor
        // sets it back to 0, which also ends state 2 once MeteBirth has spawned its wave.
        if(meteNumber <= 0 && meteRain == 0)
        {
            meteRain = 1;
        }
        else if(meteNumber > 0 && meteRain != 0)
        {
            meteRain = 0;
        }
        // This runs in the same frame the state becomes 1, so exactly one MeteBirth is scheduled.
        // State 2 then fails both checks above while meteNumber stays at 0, so nothing more is
        // scheduled until the wave has spawned.
        if(meteRain == 1)
        {
          Invoke("MeteBirth",1);
            meteRain = 2;
            // A count at or below zero becomes exactly zero before the wave's Birth calls add to
            // it. For example, a wave of 7 brings the count to 7.
            meteNumber = 0;
        }
       
        // The same three-state cycle as the meteor wave, driven by lifeSeedNumber.
        if(lifeSeedNumber <= 0 && lifeSeedRain == 0)
        {
            lifeSeedRain = 1;
        }
        else if(lifeSeedNumber>0 && lifeSeedRain != 0)
        {
            lifeSeedRain = 0;
        }
        if(lifeSeedRain == 1)
        {
            // A new seed appears ten seconds after the previous one is gone, whether it was
            // collected or expired.
            Invoke("LifeSeedBirth", 10);
            lifeSeedRain = 2;
            lifeSeedNumber = 0;
        }
        
    }

    void MeteBirth()
    {
        // The integer overload of Random.Range excludes its upper bound, so the draw is 1 to 22,
        // each value equally likely.
        meteSeed = Random.Range(1,23);

        // Buckets: 1 gives 3 meteors, 2 to 4 give 7, 5 to 7 give 15, 8 to 10 give 20, 11 to 14
        // give 25, 15 to 17 give 30, 18 to 20 give 37, and 21 to 22 give 45. The 25-meteor wave is
        // the most likely, at 4 in 22. The 3-meteor wave is the least likely, at 1 in 22.
        if(meteSeed < 2)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
        }else if(meteSeed >= 2 && meteSeed < 5)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
        }
        else if(meteSeed >= 5 && meteSeed < 8)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
            mete8.Birth();
            mete9.Birth();
            mete10.Birth();
            mete11.Birth();
            mete12.Birth();
            mete13.Birth();
            mete14.Birth();
            mete15.Birth();
        }
        else if (meteSeed >= 8 && meteSeed < 11)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
            mete8.Birth();
            mete9.Birth();
            mete10.Birth();
            mete11.Birth();
            mete12.Birth();
            mete13.Birth();
            mete14.Birth();
            mete15.Birth();
            mete16.Birth();
            mete17.Birth();
            mete18.Birth();
            mete19.Birth();
            mete20.Birth();
            
        }
        else if (meteSeed >= 11 && meteSeed < 15)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
            mete8.Birth();
            mete9.Birth();
            mete10.Birth();
            mete11.Birth();
            mete12.Birth();
            mete13.Birth();
            mete14.Birth();
            mete15.Birth();
            mete16.Birth();
            mete17.Birth();
            mete18.Birth();
            mete19.Birth();
            mete20.Birth();
            mete21.Birth();
            mete22.Birth();
            mete23.Birth();
            mete24.Birth();
            mete25.Birth();
        }
        else if (meteSeed >= 15 && meteSeed < 18)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
            mete8.Birth();
            mete9.Birth();
            mete10.Birth();
            mete11.Birth();
            mete12.Birth();
            mete13.Birth();
            mete14.Birth();
            mete15.Birth();
            mete16.Birth();
            mete17.Birth();
            mete18.Birth();
            mete19.Birth();
            mete20.Birth();
            mete21.Birth();
            mete22.Birth();
            mete23.Birth();
            mete24.Birth();
            mete25.Birth();
            mete26.Birth();
            mete27.Birth();
            mete28.Birth();
            mete29.Birth();
            mete30.Birth();
        }
        else if (meteSeed >= 18 && meteSeed < 21)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
            mete8.Birth();
            mete9.Birth();
            mete10.Birth();
            mete11.Birth();
            mete12.Birth();
            mete13.Birth();
            mete14.Birth();
            mete15.Birth();
            mete16.Birth();
            mete17.Birth();
            mete18.Birth();
            mete19.Birth();
            mete20.Birth();
            mete21.Birth();
            mete22.Birth();
            mete23.Birth();
            mete24.Birth();
            mete25.Birth();
            mete26.Birth();
            mete27.Birth();
            mete28.Birth();
            mete29.Birth();
            mete30.Birth();
            mete31.Birth();
            mete32.Birth();
            mete33.Birth();
            mete34.Birth();
            mete35.Birth();
            mete36.Birth();
            mete37.Birth();
        }
        else if (meteSeed >= 21 && meteSeed < 24)
        {
            mete1.Birth();
            mete2.Birth();
            mete3.Birth();
            mete4.Birth();
            mete5.Birth();
            mete6.Birth();
            mete7.Birth();
            mete8.Birth();
            mete9.Birth();
            mete10.Birth();
            mete11.Birth();
            mete12.Birth();
            mete13.Birth();
            mete14.Birth();
            mete15.Birth();
            mete16.Birth();
            mete17.Birth();
            mete18.Birth();
            mete19.Birth();
            mete20.Birth();
            mete21.Birth();
            mete22.Birth();
            mete23.Birth();
            mete24.Birth();
            mete25.Birth();
            mete26.Birth();
            mete27.Birth();
            mete28.Birth();
            mete29.Birth();
            mete30.Birth();
            mete31.Birth();
            mete32.Birth();
            mete33.Birth();
            mete34.Birth();
            mete35.Birth();
            mete36.Birth();
            mete37.Birth();
            mete38.Birth();
            mete39.Birth();
            mete40.Birth();
            mete41.Birth();
            mete42.Birth();
            mete43.Birth();
            mete44.Birth();
            mete45.Birth();
        }
    }

    void LifeSeedBirth()
    {
        // Lifeseed.Birth raises lifeSeedNumber, which returns lifeSeedRain to 0 on the next
        // Update.
        lifeSeed.Birth();
    }
}
