/*
 * Pulses a material's emission: it brightens from a light blue to white over five seconds, then
 * falls back within one second, and repeats.
 */
using UnityEngine;

public class SanjiaoController : MonoBehaviour
{
    private Color color1;
    private Color color2;
    public Material SanjiaoMaterial;

    private float glow = 0;
    /// <summary>
    /// True while glow falls; it flips only when glow crosses 0 or 1.
    /// </summary>
    private bool turn = false;
    
    void Start()
    {
        color1 = new Color(0.596f, 0.851f, 1f);
        color2 = new Color(1f, 1f, 1f);
        SanjiaoMaterial.SetColor("_Emission", color1);
    }

    // Update is called once per frame
    void Update()
    {
        if(glow <= 0)
        {
            turn = false;
        }else if(glow >= 1)
        {
            turn = true;
        }

        if(turn == false)
        {
            glow += 0.2f*Time.deltaTime;
            SanjiaoMaterial.SetColor("_Emission", Color.Lerp(color1, color2, glow));
        }else if(turn == true)
        {
            glow -= 1f * Time.deltaTime;
            SanjiaoMaterial.SetColor("_Emission", Color.Lerp(color1, color2, glow));
        }
    }
}
