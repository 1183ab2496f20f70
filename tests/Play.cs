using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene and the prefs file are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the host does, from a fresh prefs file, and reads what the screen shows.</summary>
public abstract class Play
{
    protected static void Begin(string scene)
    {
        File.Delete("playerprefs.txt");
        Random.InitState(7);
        Host.Start(scene);
    }

    protected static void Run(params string[] events)
    {
        foreach (string line in events)
        {
            Assert.Equal("", Host.Run(line));
        }
    }

    protected static GameObject Find(string name)
    {
        foreach (GameObject gameObject in Engine.scene)
        {
            if (gameObject.name == name)
            {
                return gameObject;
            }
        }
        throw new Xunit.Sdk.XunitException("no object " + name);
    }

    protected static T Get<T>() where T : Component
    {
        return Object.FindObjectOfType<T>();
    }

    protected static string Shown(string name)
    {
        Text text = Find(name).GetComponent<Text>();
        return text != null ? text.text : Find(name).GetComponent<TextMesh>().text;
    }

    /// <summary>Puts the object on the planet, so the scene's own physics brings them together.</summary>
    protected static void OnPlanet(Component thing)
    {
        thing.transform.position = Get<PlayerManager>().transform.position;
        Run("wait 0.05");
    }
}
