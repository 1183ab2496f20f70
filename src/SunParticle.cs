/*
 * Heats and feeds the player for each of this system's particles that enters its trigger.
 */
using System.Collections.Generic;
using UnityEngine;

public class SunParticle : MonoBehaviour
{
    public PlayerManager thePlayer;
    ParticleSystem ps;
    List<ParticleSystem.Particle> enter = new List<ParticleSystem.Particle>();
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnParticleTrigger()
    {
        int numEnter = ps.GetTriggerParticles(ParticleSystemTriggerEventType.Enter, enter);

        for(int i = 0; i < numEnter; i++)
        {
            // Each entering particle adds 10 degrees and, below 100 resource, 5 resource, so
            // several hits in one call can take resource past 100.
            thePlayer.temperature += 10;
            if (thePlayer.resource < 100)
            {
                thePlayer.resource += 5;
            }

        }

        // Writes the particles back to the system.
        ps.SetTriggerParticles(ParticleSystemTriggerEventType.Enter, enter);
    }
}
