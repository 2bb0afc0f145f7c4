/*
 * Builds the two scenes in code for Engine to load. Each build method creates its objects, shown
 * or hidden, and fills the scripts' public fields before any frame runs, so the scripts' Awake and
 * Start find them set. Register adds the scenes in build order, BusSelection at index 0 and Level1
 * at 1. Objects are found later by name, so the names given here are the ones that Player commands
 * and the tests use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The two scenes that the scripts name, as the editor would save them: every field that a script reads is set.
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("BusSelection", BusSelection);
        Engine.AddScene("Level1", Level1);
    }

    static GameObject Make(string name, bool shown = true, GameObject parent = null, string tag = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.SetActive(shown);
        // A hidden parent hides its children too, because activeInHierarchy climbs the parents.
        g.transform.parent = parent?.transform;
        return g;
    }

    static T Make<T>(string name, bool shown = true, GameObject parent = null, string tag = null) where T : Component, new()
    {
        return Make(name, shown, parent, tag).AddComponent<T>();
    }

    public static void BusSelection()
    {
        BusSelectionScript s = Make<BusSelectionScript>("BusSelection");
        // There are ten buses but nine prices: the tests read 1000$ for Bus2 and 5000$ for Bus10.
        s.Cars = Enumerable.Range(1, 10).Select(i => Make("Bus" + i)).ToArray();
        s.busPrices = new[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000 };
        s.cashText = Make<Text>("Cash");
        s.BusPriceText = Make<Text>("Price");
        s.vidText = Make<Text>("Videos");
        s.Locked = Make("Locked");
        s.left = Make("LeftArrow");
        s.right = Make("RightArrow");
        s.Btn = Make("VideoButton");
        s.SelectButton = Make("SelectButton");
        s.BuyButton = Make("BuyButton", false);
        s.UnlockBtn = Make("UnlockAllButton");
        s.BuyDialog = Make("BuyDialog", false);
        s.NotEnoughCashDialog = Make("NotEnoughCashDialog", false);
        s.Loading = Make("Loading", false);
        Make<ISMediationManager>("Ads").gameObject.AddComponent<GoogleMobileAdsDemoScript>();
    }

    public static void Level1()
    {
        Make<VehicleManager>("VehicleManager").Cars = Enumerable.Range(1, 10).Select(i => Car("Bus" + i)).ToArray();
        GamePlayScript s = Make<GamePlayScript>("GamePlay");
        s.Controls = Make("Controls");
        Make("MainCamera");
        // An Image starts full (1), so the bar is set empty.
        Make<Image>("FillBar").fillAmount = 0;
        Make<AudioSource>("LoseAudioEffect");
        Make<AudioSource>("checkPointSoundEffect");
        Make<AudioSource>("WinnerAudioEffect");
        Make<AudioSource>("PauseMenuSound");
        Make<BoxCollider>("CheckPointLight", tag: "checkpointlight");
        Make<BoxCollider>("Hurdle", tag: "Hurdle");
        Make<BoxCollider>("FinalPos1", tag: "FinalPosFirstPoint");
        Make<BoxCollider>("FinalPos2", tag: "FinalPos2Point");
        Make<BoxCollider>("FinalPos3", tag: "FinalPos3Point");
        // TimeText sits under TimerPanel, so hiding the panel also hides the text.
        s.TimeText = Make<Text>("TimeText", parent: Make("TimerPanel"));
        s.levelText = Make<Text>("LevelText");
        s.LevelTime = 60;
        s.completeImg = Make<Text>("LevelComplete");
        s.failedImg = Make<Text>("LevelFailed");
        // These are disabled Text components on shown objects, and Player.Show leaves them out
        // until they are enabled.
        s.completeImg.enabled = s.failedImg.enabled = false;
        s.PauseDialouge = Make("PauseDialog", false);
        s.RateDialouge = Make("RateDialog", false);
        // The dialog scripts run only once their object is shown, because Engine.Running skips
        // hidden objects.
        s.CompleteDialog = Make<GameCompleteScript>("CompleteDialog", false).gameObject;
        s.CashText = Make<Text>("CashText", parent: s.CompleteDialog);
        s.FailDialog = Make<GameFailedScript>("FailDialog", false).gameObject;
        Make<ISMediationManager>("Ads");
    }

    // A hidden car with its body, wheels and, hidden, the effects that the scripts show: parked (2), crash (3), win (4).
    static GameObject Car(string name)
    {
        GameObject car = Make(name, false);
        car.AddComponent<Rigidbody>();
        car.AddComponent<VehicleNitro>();
        car.AddComponent<CheckPointsScript>();
        car.AddComponent<FinalPositionScript>();
        string[] parts = { "Body", "Wheels", "ParkedEffect", "CrashEffect", "WinEffect" };
        for (int i = 0; i < parts.Length; i++)
        {
            // Children keep this order, so GetChild(2) to GetChild(4) give the three effects.
            Make(parts[i], i < 2, car);
        }
        return car;
    }
}
