/*
 * xUnit makes a new instance for each test, so the constructor below resets the prefs and reloads
 * the scene before every test, while the static constructor registers the scenes once. Parallel
 * runs are off because Engine, PlayerPrefs and the selected car are static and shared.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from fresh PlayerPrefs on the example's BusSelection scene and plays it as the player does.
public abstract class Play
{
    static Play()
    {
        Scenes.Register();
    }

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Load("BusSelection");
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Tick(0);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Do(line);
        }
    }

    protected static GameObject Obj(string name)
    {
        // This finds shown and hidden objects alike and throws if no object has the name.
        return Engine.Objects.First(g => g.name == name);
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
}
