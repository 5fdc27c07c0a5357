/*
 * Each test restarts the scenes through Begin, sometimes several times in one method. It drives
 * them with tap, swipe, hit, enter, part, stay, wait and screen commands, then asserts on
 * positions, flags, texts, PlayerPrefs and captured console output. Die ends a run with a car hit
 * so the menus after a death can be reached. Fixed waits give the game's timed steps room to
 * finish before each check.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the game rests on, related cases grouped.
public class RuleTests : Play
{
    [Fact]
    public void TheTitleTapWorksOncePerRun()
    {
        Begin("tap TouchGUI", "wait 1.6", "tap TouchGUI", "wait 0.1");
        Assert.False(Get<Animator>("PlayerParent").enabled);
        Die();
        // After a death and PlayButton, CrossyBelrenix shows again and one tap hides it, so the
        // title tap is handled anew on every run.
        Do("tap PlayButton", "wait 2");
        Assert.True(Obj("CrossyBelrenix").activeSelf);
        Do("tap TouchGUI");
        Assert.False(Obj("CrossyBelrenix").activeSelf);
        Assert.True(Get<FirstTouch>("TouchGUI").flag);
    }

    [Fact]
    public void SwipesMoveOnTheGridAndTheFirstTouchIsForward()
    {
        // The very first swipe, though sideways, moves the player 6 units forward, from z 80.6 to
        // 86.6, while x stays at 182.5634.
        Begin("swipe TouchGUI 100 0", "wait 0.5");
        Near(182.5634f, -256.2253f, 86.6f, Pos("PlayerParent"));
        // Forward and back hops are 6 units in z and turn the model to 0 or 180 degrees; side hops
        // are 5 units in x and turn it to 90 for right or 270 for left.
        Do("swipe TouchGUI 0 -100", "wait 0.5");
        Assert.Equal(80.6f, Pos("PlayerParent").z, 1);
        Assert.Equal(180f, Obj("PlayerComponent").transform.localEulerAngles.y, 1);
        Do("swipe TouchGUI 0 100", "wait 0.5");
        Assert.Equal(86.6f, Pos("PlayerParent").z, 1);
        Do("swipe TouchGUI 100 0", "wait 0.5");
        Assert.Equal(187.5634f, Pos("PlayerParent").x, 0.1f);
        Assert.Equal(90f, Obj("PlayerComponent").transform.localEulerAngles.y, 1);
        // The camera's target follows the sideways hop; a precision of 0 compares both values
        // rounded to whole numbers.
        Assert.Equal(214.6f + 12.9f, Get<CameraMovement>("Main Camera").TargetX, 0);
        Do("swipe TouchGUI -100 0", "wait 0.5");
        Assert.Equal(182.5634f, Pos("PlayerParent").x, 0.1f);
        Assert.Equal(270f, Obj("PlayerComponent").transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void TapRateSetsTheAnimationSpeedAndTooQuickTapsAreIgnored()
    {
        // The second tap comes 0.1 s after the first and is dropped, so newPos.z and the score
        // show a single hop.
        Begin("tap TouchGUI", "wait 0.1", "tap TouchGUI", "wait 0.15");
        Assert.Equal(86.6f, Game.newPos.z, 1);
        Assert.Equal(1, ScoreManager.instance.ScoreCount);
        Do("tap TouchGUI");
        // A tap 0.25 s after the first sets the Animator speed to 1.25. The next tap, 0.15 s
        // later, sets it to 1.65. These two hops of 6 take newPos.z from 86.6 to 98.6.
        Assert.Equal(1.25f, Get<Animator>("Player").speed);
        Do("wait 0.15", "tap TouchGUI", "wait 0.05");
        Assert.Equal(1.65f, Get<Animator>("Player").speed);
        Assert.Equal(98.6f, Game.newPos.z, 1);
    }

    [Fact]
    public void BackwardHopsNeverTakeTheScoreBelowOne()
    {
        // Two forward hops followed by one back leave the score at 1. A second backward hop still
        // leaves both the shown text and ScoreCount at 1.
        Begin("tap TouchGUI", "wait 0.3", "tap TouchGUI", "wait 0.3", "swipe TouchGUI 0 -100", "wait 0.3");
        Assert.Equal("1", Text("CurrentScore"));
        Do("swipe TouchGUI 0 -100", "wait 0.3");
        Assert.Equal("1", Text("CurrentScore"));
        Assert.Equal(1, ScoreManager.instance.ScoreCount);
    }

    [Fact]
    public void EachKindOfContactDiesItsOwnWay()
    {
        // Each Begin restarts the scenes on the same data directory. A car's side reparents the
        // player to the car, stops its Animator and sets its z scale to -17.
        Begin("hit Player Road1/Car/Left");
        Assert.Same(Obj("Road1/Car").transform, Obj("Player").transform.parent);
        Assert.False(Get<Animator>("Player").enabled);
        Assert.Equal(-17f, Obj("Player").transform.localScale.z, 2);
        Assert.True(Get<CameraMovement>("Main Camera").CameraMoveForTrainDie);

        Begin("hit Player Water");
        Assert.True(Obj("WaterSplash").activeSelf);
        Assert.False(Obj("PlayerMother").activeSelf);

        // A train moves SideCollisionEffect under the camera at once, but hides the player only a
        // second later.
        Begin("hit Player Train");
        Assert.Same(Camera.main.transform, Obj("SideCollisionEffect").transform.parent);
        Assert.True(Obj("Player").activeSelf);
        Do("wait 1");
        Assert.False(Obj("Player").activeSelf);

        // A coin box is not deadly: it is hidden, adds one coin, and the window stays GamePlay.
        Begin("hit Player CoinBox");
        Assert.False(Obj("CoinBox").activeSelf);
        Assert.Equal("1", Text("CoinText"));
        Assert.Equal("GamePlay", Game.CurrentWindowName);

        // The extra collider against a car's right side ends the run with the Die parameter and
        // GasLeak, and the GUI window follows within a second.
        Begin("hit PlayerExtraCollider Road1/Car/Right", "wait 1");
        Assert.True(Get<Animator>("Player").GetBool("Die"));
        Assert.True(Obj("GasLeak").activeSelf);
        Assert.Equal("GUI", Game.CurrentWindowName);

        // Entering MaxPosTracker also kills, and GUIWindow is shown by 1.6 s.
        Begin("enter MaxPosTracker Player", "wait 1.6");
        Assert.True(Get<Animator>("Player").GetBool("Die"));
        Assert.True(Obj("GUIWindow").activeSelf);

        // One hop and then a death store TopScore 1, show it as Top 1 and leave at least one PNG
        // in the data directory.
        Begin("tap TouchGUI", "wait 0.3", "hit Player Road1/Car/Mid", "wait 1.7");
        Assert.Equal(1, PlayerPrefs.GetInt("TopScore"));
        Assert.Equal("Top 1", Text("TopScore"));
        Assert.NotEmpty(Directory.GetFiles(data, "*.png"));
    }

    [Fact]
    public void TreesBlockTheirSideAndASideTreeOnABoatKills()
    {
        // The side trees are addressed through their parent path; trees[2] is used again for the
        // stay check and the boat case.
        string[] trees = { "TreeFront", "TreeBack", "ObjectsToMoveStraightOnlyWidPlayer/TreeLeft", "ObjectsToMoveStraightOnlyWidPlayer/TreeRight" };
        Begin(trees.Select(t => "hit Player " + t).ToArray());
        Assert.True(Game.ForwardStop && Game.BackwardStop && Game.RightStop && Game.LeftStop);
        // With all four stop flags set, a tap, a backward swipe and both side swipes leave the
        // player at its start, z 80.6.
        Do("tap TouchGUI", "wait 0.3", "swipe TouchGUI 0 -100", "swipe TouchGUI 100 0", "swipe TouchGUI -100 0", "wait 0.5");
        Near(182.5634f, -256.2253f, 80.6f, Pos("PlayerParent"));
        Do(trees.Select(t => "part Player " + t).ToArray());
        Assert.False(Game.ForwardStop || Game.BackwardStop || Game.RightStop || Game.LeftStop);
        // Staying in contact with trees[2] sets RightStop again after part cleared every flag.
        Do("stay Player " + trees[2]);
        Assert.True(Game.RightStop);

        // On a boat, touching the side tree is fatal: the player is hidden, the GUI window shows
        // and the camera is left with no parent.
        Begin("tap TouchGUI", "wait 0.5", "enter Waters36/Boats/Boat Player", "hit Player " + trees[2]);
        Assert.False(Obj("Player").activeSelf);
        Assert.True(Obj("GUIWindow").activeSelf);
        Assert.Null(Camera.main.transform.parent);
    }

    [Fact]
    public void InPortraitTheEagleWaitsForACloserCameraAndATrainPansIt()
    {
        // In the default screen CameraOverlapFlag is set 6.5 s after the first hop. In a 720 x
        // 1280 screen it is still clear at that point and is set 2 s later.
        Begin("tap TouchGUI", "wait 6.5");
        Assert.True(Get<CameraMovement>("Main Camera").CameraOverlapFlag);
        Begin("screen 720 1280", "tap TouchGUI", "wait 6.5");
        Assert.False(Get<CameraMovement>("Main Camera").CameraOverlapFlag);
        Do("wait 2");
        Assert.True(Get<CameraMovement>("Main Camera").CameraOverlapFlag);

        Begin("hit Player Train");
        // 40 * 275 / 60 is about 183.3. The camera moves that far to the left in the first second
        // after a train hit, then holds there through the next second, compared to one decimal.
        float x = Camera.main.transform.position.x;
        Do("wait 1");
        Assert.Equal(x - 40 * 275f / 60, Camera.main.transform.position.x, 1);
        Do("wait 1");
        Assert.Equal(x - 40 * 275f / 60, Camera.main.transform.position.x, 1);
    }

    [Fact]
    public void BoatsLoopAcrossTheWaterAndTheFirstOneGoesLeavingItsRider()
    {
        // While the player rides InitialBoat, Boat first moves toward larger z. Three seconds
        // later it is below its earlier z, so it turns around.
        Begin("enter Waters36/Boats/InitialBoat Player");
        var boat = Obj("Waters36/Boats/Boat").transform;
        float z = boat.localPosition.z;
        Do("wait 1");
        Assert.True(boat.localPosition.z > z);
        z = boat.localPosition.z;
        Do("wait 3");
        Assert.True(boat.localPosition.z < z);
        Assert.NotNull(Obj("InitialBoat"));
        // By 15 s, InitialBoat is gone, because Obj returns null for it, and PlayerComponent is
        // back under PlayerParent.
        Do("wait 11");
        Assert.Null(Obj("InitialBoat"));
        Assert.Same(Obj("PlayerParent").transform, Obj("PlayerComponent").transform.parent);
    }

    [Fact]
    public void ACoinAfterAPrizeSavesTheTotalShown()
    {
        Begin();
        Die();
        // A prize, a new run and a coin pickup follow the death; after 2.6 s the stored TotalCoins
        // must match the CoinText shown.
        Do("tap Prize", "wait 5", "tap PlayButton", "wait 2", "hit Coin Player", "wait 2.6");
        Assert.Equal(Text("CoinText"), PlayerPrefs.GetInt("TotalCoins").ToString());
    }

    [Fact]
    public void GetCoinAddsNothingOfflineForASkippedAdOrWithoutALoadedAd()
    {
        Begin();
        Die();
        // With the game offline, getcoin adds nothing.
        Do("online no", "tap getcoin", "wait 0.3");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        // The skip flag makes the ad report as skipped; Dispose also resets it in case an
        // assertion fails first.
        HZIncentivizedAd.skippedInTest = true;
        Do("online yes", "tap getcoin", "wait 0.3");
        Assert.Contains("rewarded ad: default, skipped", Output);
        HZIncentivizedAd.skippedInTest = false;
        // Output still holds the earlier lines, so this checks that no ad in the whole test was
        // reported as watched to the end, and TotalCoins stays 0.
        Do("tap getcoin", "wait 0.3");
        Assert.DoesNotContain("watched to the end", Output);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void FlicksAddStepsDragsRightGoBackAndFontsFollowTheTurn()
    {
        Begin();
        Die();
        // A leftward flick of 150 moves the selection to count 3. A rightward drag of 300 brings
        // it back to 0, with Lock hidden and the PlayOn texture shown.
        Do("tap Character", "wait 0.5", "swipe TouchCharacterGUI -150 0", "wait 0.5");
        Assert.Equal(3, Selection.count);
        Do("swipe TouchCharacterGUI 300 0", "wait 0.5");
        Assert.Equal(0, Selection.count);
        Assert.False(Obj("Lock").activeSelf);
        Assert.Equal("PlayOn", Selection.PlayButtonTex.texture.name);
        int size = Get<GUIText>("Name").fontSize;
        // Portrait lowers the Name font size by 12, and landscape restores it, each within 0.1 s.
        Do("screen 720 1280", "wait 0.1");
        Assert.Equal(size - 12, Get<GUIText>("Name").fontSize);
        Do("screen 1280 720", "wait 0.1");
        Assert.Equal(size, Get<GUIText>("Name").fontSize);
    }

    [Fact]
    public void ALockedCharacterIsUnlockedWithCoinsOrAskedOfTheStore()
    {
        Begin();
        // Kept to show that a failed unlock leaves the active character unchanged.
        var first = CharacterStart.instance.Char;
        Die();
        string[] pickRobot = { "tap Character", "wait 0.5", "swipe TouchCharacterGUI -100 0", "wait 0.5", "tap PlayButtonChar", "wait 0.5" };
        Do(pickRobot);
        // With no coins, the request for char1 is logged as unpaid, the message reads Not Enough
        // Coin and the character screen stays open.
        Assert.Contains("char1 unpaid", Output);
        Assert.Equal("Not Enough Coin", Text("NotEnoughCoin"));
        Assert.Same(first, CharacterStart.instance.Char);
        Assert.True(Obj("CharacterScreen").activeSelf);
        // With the paid answer forced, the robot unlocks without spending coins.
        GameBillingManagerExample.answerPaidInTest = true;
        Do("tap PlayButtonChar", "wait 0.5");
        Assert.Equal("Successfully Unlocked", Text("NotEnoughCoin"));
        Assert.Equal("Open", PlayerPrefs.GetString("Robot"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

        GameBillingManagerExample.answerPaidInTest = false;
        // Start is called instead of Begin so that 150 coins are in PlayerPrefs before the 1.5 s
        // load wait. The same data directory is kept.
        Start();
        PlayerPrefs.SetInt("TotalCoins", 150);
        Do("wait 1.5");
        Die();
        // A flick of 150 picks Cat. Unlocking it takes 100 of the 150 coins, leaving 50 stored and
        // shown in CoinText3, and a second PlayButtonChar tap spawns it.
        Do("tap Character", "wait 0.5", "swipe TouchCharacterGUI -150 0", "wait 0.5", "tap PlayButtonChar", "wait 0.5");
        Assert.Equal("Successfully Unlocked", Text("NotEnoughCoin"));
        Assert.Equal("Open", PlayerPrefs.GetString("Cat"));
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("50", Text("CoinText3"));
        Do("tap PlayButtonChar", "wait 0.5");
        Assert.Equal("Cat(Clone)", CharacterStart.instance.Char.name);
    }

    [Fact]
    public void TheLeaderboardPanelShowsOnTheFourthOpeningThenEveryThirdAndLaterWithAPhoto()
    {
        Begin();
        Die();
        Do("tap SaveButton", "wait 1.6");
        var panel = Obj("LeaderBoardPanel");
        // Openings are numbered from 2. The panel must stay hidden right after each opening, and 2
        // s later it shows only when opening % 3 == 1, which means on openings 4 and 7.
        for (int opening = 2; opening <= 7; opening++)
        {
            Do("tap Character", "wait 0.5", "tap PlayButtonChar", "wait 1.5");
            Assert.False(panel.activeSelf);
            Do("wait 2");
            Assert.Equal(opening % 3 == 1, panel.activeSelf);
        }
    }
}
