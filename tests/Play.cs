using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from fresh prefs in a temporary file, with the example's scene table.</summary>
public abstract class Play : IDisposable
{
    protected const float frame = 1f / 60f;

    protected Play()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Scenes.Register();
        Engine.Reset();
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Script<T>(string objectName) where T : Component => Find(objectName).GetComponent<T>();

    /// <summary>Presses a handler as a button's click would.</summary>
    protected static void Click(string objectName, string handler) => Find(objectName).SendMessage(handler);

    /// <summary>The game scene with the saved tuk-tuk and level, after its first frame.</summary>
    protected static void StartLevel(int level, int tuktuk = 1)
    {
        PlayerPrefs.SetInt("tuktuk", tuktuk);
        PlayerPrefs.SetInt("level", level);
        Engine.Launch(Scenes.Game);
        Engine.Frame(frame);
    }

    /// <summary>Just short of the delay the scene stays; just past it the scene has loaded.</summary>
    protected static void AssertLoadsAfter(float seconds, int scene)
    {
        int before = Application.loadedLevel;
        Engine.Run(seconds - 0.1f);
        Assert.Equal(before, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(scene, Application.loadedLevel);
    }

    protected static void DriveUntil(Func<bool> done)
    {
        for (int i = 0; i < 120 * 60 && !done(); i++)
            Scenes.Drive(frame);
    }

    /// <summary>A loose object with the script, woken once its fields are set, as a scene would.</summary>
    protected static T Loose<T>(string name, params (string field, object value)[] fields) where T : MonoBehaviour
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        var script = gameObject.AddComponent<T>();
        foreach (var (field, value) in fields)
            Engine.SetField(script, field, value);
        gameObject.SetActive(true);
        return script;
    }
}
