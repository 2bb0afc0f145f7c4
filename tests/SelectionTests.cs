/*
 * Drives the bus selection screen and checks what is shown, the texts and the prefs. The tests
 * cover opening the screen, the arrows, buying with cash, rewarded videos or unlock all, selecting
 * a bus and going back. A bus counts as open when its BusNStatus pref is 1, and Bus1 is open from
 * the start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests : Play
{
    [Fact]
    public void OpenShowsBusOneFreeWithTheCashAndFirstRunVideoCounts()
    {
        Do("set Vide3 1", "set Cash 700");
        Load("BusSelection");
        // Vide3, set beforehand, keeps its 1, while the unset counts are written on opening: 2 for
        // Bus2 and 3 for Bus10.
        Assert.Equal(new[] { 2, 1, 3 }, new[] { Pref("Vide2"), Pref("Vide3"), Pref("Vide10") });
        // The cash text has a leading space here.
        Assert.Equal(" 700", Text("Cash"));
        Assert.True(Shown("Bus1") && Shown("SelectButton") && Shown("RightArrow"));
        Assert.False(Shown("Bus2") || Shown("Locked") || Shown("LeftArrow"));
    }

    [Fact]
    public void ArrowsShowEachBusWithItsPriceVideosAndLock()
    {
        // Opening Bus3 lets the second click show an open bus, which has no price.
        Do("set Bus3Status 1", "RightClicked");
        Assert.True(Shown("Bus2") && Shown("Locked") && Shown("BuyButton") && Shown("LeftArrow"));
        Assert.False(Shown("Bus1") || Shown("SelectButton"));
        Assert.Equal(("1000$", "2"), (Text("Price"), Text("Videos")));
        Do("RightClicked");
        Assert.True(Shown("Bus3") && Shown("SelectButton"));
        Assert.False(Shown("Locked") || Shown("BuyButton"));
        Assert.Equal("", Text("Price"));
        // Bus2 plus seven more clicks reaches Bus10, the last bus.
        Do(Enumerable.Repeat("RightClicked", 7).ToArray());
        Assert.True(Shown("Bus10"));
        Assert.False(Shown("RightArrow"));
        Assert.Equal(("5000$", "3"), (Text("Price"), Text("Videos")));
        Do(Enumerable.Repeat("LeftClicked", 9).ToArray());
        Assert.True(Shown("Bus1") && Shown("SelectButton"));
        Assert.False(Shown("Bus2") || Shown("Locked") || Shown("LeftArrow"));
    }

    [Fact]
    public void BuyingWithEnoughCashPaysAndUnlocks()
    {
        for (int i = 3; i <= 7; i++)
        {
            PlayerPrefs.SetInt("Bus" + i + "Status", (int)Bus_Unlocked_Status.UNLOCKED);
        }
        Do("set Cash 5000", "RightClicked", "BuyButtonClicked");
        Assert.True(Shown("BuyDialog"));
        Do("YesButtonClickedBuyDialog");
        // Bus2 costs 1000, so 5000 cash leaves 4000, and this text has no leading space.
        Assert.Equal(((int)Bus_Unlocked_Status.UNLOCKED, 4000, "4000"), (Pref("Bus2Status"), Pref("Cash"), Text("Cash")));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("BuyDialog") || Shown("Locked") || Shown("UnlockAllButton"));
    }

    [Fact]
    public void TooLittleCashOrNoLeavesTheBusLocked()
    {
        // 999 is one short of Bus2's 1000, so the not-enough dialog opens instead of the buy
        // dialog.
        Do("set Cash 999", "RightClicked", "BuyButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog"));
        Assert.False(Shown("BuyDialog"));
        Do("OkButtonNotEnoughCash");
        Assert.False(Shown("NotEnoughCashDialog"));
        Assert.True(Shown("Locked") && Shown("BuyButton"));
        // With exactly 1000 the buy dialog opens, and No keeps both the cash and the lock.
        Do("set Cash 1000", "BuyButtonClicked", "NoButtonClickedBuyDialog");
        Assert.False(Shown("BuyDialog"));
        Assert.True(Shown("Locked") && Shown("BuyButton"));
        Assert.Equal(((int)Bus_Unlocked_Status.LOCKED, 1000), (Pref("Bus2Status"), Pref("Cash")));
    }

    [Fact]
    public void EachRewardedVideoCountsOneDownAndTheLastUnlocks()
    {
        // Bus2 needs two videos; each video counts down by one, and the last one unlocks the bus.
        Do("RightClicked", "ShowRewardedVideoVehicle");
        Assert.Equal(("1", (int)Bus_Unlocked_Status.LOCKED), (Text("Videos"), Pref("Bus2Status")));
        Assert.True(Shown("Locked"));
        Do("ShowRewardedVideoVehicle");
        Assert.Equal(("0", (int)Bus_Unlocked_Status.UNLOCKED), (Text("Videos"), Pref("Bus2Status")));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("Locked"));
    }

    [Fact]
    public void UnlockAllFreesEveryBus()
    {
        Do("UnlockAll_Vehicles", "RightClicked");
        Assert.All(Enumerable.Range(1, 10), i => Assert.Equal((int)Bus_Unlocked_Status.UNLOCKED, Pref("Bus" + i + "Status")));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("Locked"));
    }

    [Fact]
    public void SelectSavesTheBusAndLoadsLevelOneWithIt()
    {
        Do("set Bus2Status 1", "RightClicked", "SelectButtonClicked");
        // Select shows Loading and saves 2 at once. The load waits, and 1.1 s of frames (33) is
        // enough to reach Level1, where VehicleManager shows the saved car.
        Assert.True(Shown("Loading"));
        Assert.Equal(2, Pref("SelectedCar"));
        Do("wait 1.1");
        Assert.Equal(("Level1", "Bus2"), (Application.loadedLevelName, VehicleManager.SelectedCar.name));
        Assert.True(Shown("Bus2"));
        Assert.False(Shown("Bus1"));
    }

    [Fact]
    public void SelectingALockedBusGoesToTheBuyStep()
    {
        Do("set Cash 1000", "RightClicked", "SelectButtonClicked", "wait 1.1");
        Assert.True(Shown("BuyDialog"));
        // The locked bus is not saved: the SelectedCar pref still reads 1.
        Assert.Equal(("BusSelection", 1), (Application.loadedLevelName, Pref("SelectedCar")));
    }

    [Fact]
    public void BackGoesToLevelSelection()
    {
        Do("BackButtonClicked");
        // LevelSelection is not a registered scene: the load clears the objects and builds
        // nothing, and only the loaded name changes.
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }
}
