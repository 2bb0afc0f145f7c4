/*
 * Turns one line of text into what a player does in the running scenes, and prints what is shown.
 * Do picks by the first word: wait runs frames, set stores an int pref, trigger and collision
 * names send a contact from the selected car, and any other word is called as a button method. A
 * click or a single contact is followed by a zero-length frame, so a queued load and newly shown
 * scripts take effect before the next command.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// What the player does and sees: clicks, waits, contacts between the selected car and an object, and the settings of
// scenes outside this code.
public static class Player
{
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                Frames(float.Parse(words[1]), null);
                break;
            case "set":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            case "OnTriggerStay":
                // OnTriggerStay FinalPos2 0.3, for example, sends the contact after each of 9
                // frames.
                Frames(float.Parse(words[2]), () => Contact(words[0], words[1]));
                break;
            case "OnTriggerEnter":
            case "OnTriggerExit":
            case "OnCollisionEnter":
                Contact(words[0], words[1]);
                Engine.Tick(0);
                break;
            default:
                Click(words[0]);
                Engine.Tick(0);
                break;
        }
    }

    // Frames at 30 a second; a contact is sent in each, after its Update, as physics reads that frame's deltaTime.
    static void Frames(float seconds, Action contact)
    {
        for (int i = 0; i < Math.Round(seconds * 30); i++)
        {
            Engine.Tick(1 / 30f);
            contact?.Invoke();
        }
    }

    static void Click(string method)
    {
        // Only a method that the script's own class declares counts, so members inherited from
        // MonoBehaviour never match; the first shown script in scene order wins.
        MonoBehaviour script = Engine.Running().FirstOrDefault(s => s.GetType().GetMethod(method, Type.EmptyTypes)?.DeclaringType == s.GetType());
        if (script == null)
        {
            Console.WriteLine("No shown button does " + method);
            return;
        }
        script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
    }

    // A disabled collider sends nothing, as in Unity.
    static void Contact(string method, string name)
    {
        GameObject other = GameObject.Find(name);
        Collider collider = other?.GetComponent<Collider>();
        GameObject car = VehicleManager.SelectedCar;
        // SelectedCar is static, so after a load it can still hold a car of the old scene; the
        // Objects check rejects it.
        if (collider == null || car == null || !car.activeInHierarchy || !Engine.Objects.Contains(car))
        {
            Console.WriteLine("The car can't touch " + name);
        }
        else if (collider.enabled)
        {
            car.SendMessage(method, method == "OnCollisionEnter" ? new Collision { gameObject = other } : collider);
        }
    }

    public static void Show()
    {
        // null != false, so objects without a Text pass, while a disabled Text hides its object.
        var shown = Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Text>()?.enabled != false).Select(g =>
            g.name + (g.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : g.GetComponent<Image>() is Image i ? " " + Math.Round(i.fillAmount, 2) : ""));
        Console.WriteLine(Application.loadedLevelName + ": " + string.Join(", ", shown));
    }
}
