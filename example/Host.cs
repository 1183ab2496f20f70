using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the scenes from events: wait S, drag X1 Y1 X2 Y2, click NAME and show.
/// </summary>
public static class Host
{
    const float frame = 1f / 60f;

    public static void Start(string scene)
    {
        Engine.AddScene("Star", Scenes.Star);
        Engine.AddScene("Space", Scenes.Space);
        Engine.Load(scene);
        Engine.Frame(frame);
    }

    /// <summary>Plays one event and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = Array.ConvertAll(words, word => float.TryParse(word, out float number) ? number : float.NaN);
        if (words.Length == 2 && words[0] == "wait" && numbers[1] >= 0)
        {
            for (int i = (int)Math.Round(numbers[1] / frame); i > 0; i--)
            {
                Engine.Frame(frame);
            }
            return "";
        }
        if (words.Length == 5 && words[0] == "drag" && Array.FindIndex(numbers, 1, float.IsNaN) < 0)
        {
            Input.Press(new Vector3(numbers[1], numbers[2], 0), false);
            Engine.Frame(frame);
            Input.Press(new Vector3(numbers[3], numbers[4], 0), true);
            Engine.Frame(frame);
            return "";
        }
        if (words.Length == 2 && words[0] == "click")
        {
            return Click(words[1]);
        }
        if (words.Length == 1 && words[0] == "show")
        {
            return Show();
        }
        return words.Length == 0 ? "" : "unknown event: " + line.Trim() + "\n";
    }

    /// <summary>A button of the scene's StartUI or UI: calls its public method, then a frame.</summary>
    static string Click(string name)
    {
        MonoBehaviour buttons = UnityEngine.Object.FindObjectOfType<StartUI>();
        buttons = buttons ?? UnityEngine.Object.FindObjectOfType<UI>();
        MethodInfo button = buttons?.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        if (button == null)
        {
            return "no button " + name + " in " + SceneManager.GetActiveScene().name + "\n";
        }
        GameObject first = Engine.scene[0];
        button.Invoke(buttons, null);
        Engine.Frame(frame);
        if (Engine.scene[0] != first)
        {
            // a scene was loaded: one more frame starts it
            Engine.Frame(frame);
        }
        return "";
    }

    /// <summary>The scene's name, then each active object with its position and its text, slider or music.</summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder(SceneManager.GetActiveScene().name + "\n");
        foreach (GameObject shown in Engine.scene)
        {
            if (!shown.activeSelf)
            {
                continue;
            }
            screen.Append(shown.name + " " + shown.transform.position);
            Text text = shown.GetComponent<Text>();
            TextMesh textMesh = shown.GetComponent<TextMesh>();
            Slider slider = shown.GetComponent<Slider>();
            AudioSource music = shown.GetComponent<AudioSource>();
            if (text != null || textMesh != null)
            {
                screen.Append(" \"" + (text != null ? text.text : textMesh.text) + "\"");
            }
            else if (slider != null)
            {
                screen.Append(" " + slider.value.ToString("0.00"));
            }
            else if (music != null && music.isPlaying)
            {
                screen.Append(" playing, volume " + music.volume.ToString("0.00"));
            }
            screen.Append("\n");
        }
        return screen.ToString();
    }
}
