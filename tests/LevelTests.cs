/*
 * Plays Level1 from the selection screen and checks the timer, checkpoint, crash, parking, rating,
 * pause and dialog buttons by what is shown and which prefs are saved. StartLevel sets the level
 * and mode, selects bus 1 and waits for Level1 to load. Park spends a second in each final point,
 * then waits for the complete dialog. Contacts and waits run at 30 frames a second, so the fill
 * values below follow from frame counts.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    // Selects bus 1 and plays this level in this mode, as the scenes outside this code set them.
    static void StartLevel(int level, int mode = 0)
    {
        Do("set C_Level " + level, "set ModeSelection " + mode, "SelectButtonClicked", "wait 1.1");
    }

    static void Park()
    {
        Do("OnTriggerStay FinalPos1 1", "OnTriggerStay FinalPos2 1", "OnTriggerStay FinalPos3 1", "wait 3");
    }

    static float Fill()
    {
        return Obj("FillBar").GetComponent<Image>().fillAmount;
    }

    [Fact]
    public void TheTimerCountsDownAndFailsTheLevelAtZero()
    {
        StartLevel(3);
        Assert.Equal(("Level3", "0 : 59"), (Text("LevelText"), Text("TimeText")));
        Assert.True(Shown("TimeText"));
        Do("wait 59");
        Assert.False(Shown("FailDialog"));
        Do("wait 5");
        Assert.True(Shown("FailDialog"));
        Assert.False(Shown("Bus1") || Shown("Controls"));
    }

    [Theory]
    [InlineData(13, 0, 70)]
    [InlineData(14, 1, 80)]
    public void LevelTimeGrowsFromLevelElevenAndModeOneHidesTheTimer(int level, int mode, float time)
    {
        StartLevel(level, mode);
        Assert.Equal(time, UnityEngine.Object.FindObjectOfType<GamePlayScript>().LevelTime);
        Assert.Equal(mode == 0, Shown("TimeText"));
        // Waiting 4 s past the limit fails the level only in mode 0, where the timer is shown.
        Do("wait " + (time + 4));
        Assert.Equal(mode == 0, Shown("FailDialog"));
    }

    [Fact]
    public void TheCheckpointLightGoesOutWithItsSound()
    {
        StartLevel(1);
        Do("OnTriggerEnter CheckPointLight");
        Assert.False(Shown("CheckPointLight"));
        Assert.True(Obj("checkPointSoundEffect").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void HittingAHurdleCrashesAndFailsTheLevel()
    {
        StartLevel(1);
        Do("OnCollisionEnter Hurdle");
        Assert.True(Shown("CrashEffect") && VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Obj("LoseAudioEffect").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("Controls"));
        Do("wait 4.1");
        Assert.True(Shown("FailDialog"));
    }

    [Fact]
    public void ParkingInTheThreePointsCompletesTheLevel()
    {
        Do("set Cash 100");
        StartLevel(1);
        Do("OnTriggerStay FinalPos1 1");
        // One second is 30 contact frames and fills the bar to 0.3, so the first point adds 0.01
        // per frame.
        Assert.Equal(0.3f, Fill());
        Do("OnTriggerStay FinalPos2 0.3");
        // Nine frames in the second point must raise 0.3 to between 0.4 and 0.5, which is more
        // than the 0.09 that nine frames add in the first point, and 15 more frames must end at
        // 0.6.
        Assert.InRange(Fill(), 0.4f, 0.5f);
        Do("OnTriggerStay FinalPos2 0.5");
        Assert.Equal(0.6f, Fill());
        Do("OnTriggerStay FinalPos3 1");
        Assert.True(Shown("ParkedEffect") && Shown("WinEffect") && Shown("WinnerAudioEffect"));
        Assert.False(Shown("MainCamera"));
        Do("wait 3");
        Assert.True(Shown("CompleteDialog") && Shown("RateDialog"));
        Assert.False(Shown("Controls"));
        // From 100 cash the level pays 500, which shows in CashText and is saved as 600.
        Assert.Equal(("500", 600, 2), (Text("CashText"), Pref("Cash"), Pref("T_Levels")));
    }

    [Fact]
    public void LeavingTheFirstPointDrainsTheBarDownToZero()
    {
        StartLevel(1);
        Do("OnTriggerStay FinalPos1 1", "OnTriggerExit FinalPos1", "wait 0.2");
        // After the exit the bar falls from 0.3: six frames leave it between 0.1 and 0.2, and 30
        // more empty it without going below 0.
        Assert.InRange(Fill(), 0.1f, 0.2f);
        Do("wait 1");
        Assert.Equal(0, Fill());
    }

    [Fact]
    public void OnlyTheNewestLevelInModeZeroOpensTheNextAndRateAsksEveryOtherTimeUntilLiked()
    {
        // With T_Levels at 3, level 1 is not the newest level, so clearing it keeps 3.
        Do("set T_Levels 3");
        StartLevel(1);
        Park();
        Assert.Equal(3, Pref("T_Levels"));
        Assert.True(Shown("RateDialog"));
        // Replaying the level and clearing it again does not ask for a rating.
        Do("RestartClicked");
        Park();
        Assert.False(Shown("RateDialog"));
        // After Like, clearing level 3 in mode 1 neither asks for a rating nor moves T_Levels.
        Do("LikeClicked", "set ModeSelection 1", "set C_Level 3", "RestartClicked");
        Park();
        Assert.Equal(3, Pref("T_Levels"));
        Assert.False(Shown("RateDialog"));
    }

    [Fact]
    public void LikeOpensTheStorePageAndLaterCloses()
    {
        StartLevel(1);
        Park();
        // Console output is captured because OpenURL only prints the URL it opens.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Do("LikeClicked");
        Console.SetOut(console);
        Assert.Contains("market://details?q=com.example.app", output.ToString());
        Assert.Equal(1, Pref("AlreadyRated"));
        Assert.False(Shown("RateDialog"));
        Obj("RateDialog").SetActive(true);
        Do("LaterClicked");
        Assert.False(Shown("RateDialog"));
    }

    [Fact]
    public void PauseStopsTimeAndShowsThePauseDialog()
    {
        StartLevel(1);
        Do("pausebuttonclicked", "wait 2");
        Assert.True(Shown("PauseDialog") && Obj("PauseMenuSound").GetComponent<AudioSource>().isPlaying);
        // With timeScale at 0, every frame's deltaTime is 0, so two seconds of frames leave the
        // timer at 0 : 59.
        Assert.Equal((0f, "0 : 59"), (Time.timeScale, Text("TimeText")));
    }

    [Fact]
    public void OkClickEndsThePoints()
    {
        // over is static and keeps its value from earlier tests, so it is reset first.
        pointScript.over = false;
        StartLevel(1);
        Do("OK_Click");
        Assert.True(pointScript.over);
    }

    [Fact]
    public void CompleteDialogGoesToTheNextLevelRestartsOrGoesHome()
    {
        StartLevel(4);
        Park();
        Do("NextClicked");
        Assert.Equal(("Level5", 5), (Text("LevelText"), Pref("C_Level")));
        Assert.False(Shown("CompleteDialog"));
        Park();
        Do("NextClicked_FreeMode");
        // The free-mode key goes from its default 0 to 1, and Level1 loads again.
        Assert.Equal((1, "Level1"), (Pref("Current_FreeMode"), Application.loadedLevelName));
        Park();
        Do("RestartClicked");
        Assert.Equal("Level5", Text("LevelText"));
        Assert.False(Shown("CompleteDialog"));
        Park();
        Do("HomeClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("NextClicked", "C_Level")]
    [InlineData("NextClicked_FreeMode", "Current_FreeMode")]
    public void NextPastLevelFifteenGoesToTheMainMenu(string next, string key)
    {
        StartLevel(1);
        Park();
        Do("set " + key + " 14", next);
        Assert.Equal("Level1", Application.loadedLevelName);
        Park();
        Do("set " + key + " 15", next);
        // MainMenu is not a registered scene: the load clears the objects and sets the name, but
        // it builds nothing.
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void FailDialogRestartsOrGoesHome()
    {
        StartLevel(1);
        Do("OnCollisionEnter Hurdle", "wait 4.1", "RestartClicked");
        Assert.True(Shown("Bus1") && Shown("Controls"));
        Assert.False(Shown("FailDialog"));
        Do("OnCollisionEnter Hurdle", "wait 4.1", "HomeClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
