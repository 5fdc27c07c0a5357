/*
 * Drives the game through the Play base class and checks what it shows and stores. Each test first
 * calls Start, or Begin with its opening steps, then feeds text steps such as taps, waits, swipes,
 * collisions and screen sizes. It reads the result from scene objects, component flags,
 * PlayerPrefs and the logged Output. Many waits bracket a delay, with one check just before the
 * game should act and one just after. Object names, positions, scales and field-of-view values
 * belong to the scene and must change with it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each thing the game does, from loading to the app going to the background.
public class GameTests : Play
{
    [Fact]
    public void LoadingTheGameKeepsTheAdManagerAndPlacesTheEnvironment()
    {
        Start();
        Do("wait 0.5");
        // After half a second the LoadScene object is gone, while AdManager is expected to outlive
        // it.
        Assert.Null(Obj("LoadScene"));
        Assert.NotNull(Obj("AdManager"));
        Near(182.5634f, -256.2253f, 270f, Obj("Main Environment(Clone)").transform.position);
        // The grey screen is still up at 0.5 seconds, and by 1.5 it must be hidden with its
        // animator disabled.
        Assert.True(Obj("GreyScreen").activeSelf);
        Do("wait 1");
        Assert.False(Obj("GreyScreen").activeSelf);
        Assert.False(Get<Animator>("GreyScreen").enabled);
    }

    [Fact]
    public void TheLoadingScreenTurnsOncePerTurn()
    {
        Start();
        Do("screen 720 1280");
        // Two calls in one orientation, then one after the turn to landscape: the sprite and both
        // scales must follow the current size, 0.6 and 0.5 in portrait and 0.996 and 1 in
        // landscape.
        Host.Send("Loading", "LateUpdate");
        Host.Send("Loading", "LateUpdate");
        Assert.Equal("PortraitSprite", Get<SpriteRenderer>("Loading").sprite.name);
        Assert.Equal(0.6f, Obj("Loading").transform.localScale.x, 3);
        Assert.Equal(0.5f, Obj("LoadingWheel").transform.localScale.x, 3);
        Do("screen 1280 720");
        Host.Send("Loading", "LateUpdate");
        Assert.Equal("LandScapeSprite", Get<SpriteRenderer>("Loading").sprite.name);
        Assert.Equal(0.996f, Obj("Loading").transform.localScale.x, 3);
        Assert.Equal(1f, Obj("LoadingWheel").transform.localScale.x, 3);
    }

    [Fact]
    public void AdsStartAndShowAnInterstitialAfterTwoSecondsAndEveryFifthRestart()
    {
        Start();
        // Seeding TimesPlayed with 3 puts the counter two restarts from wrapping. The first
        // restart raises it to 4, and the second wraps it to 0 and adds a second interstitial
        // line.
        PlayerPrefs.SetInt("TimesPlayed", 3);
        // The checks at 1.9 and 2.1 seconds place the two-second interstitial between them, and
        // Assert.Single also fails if the ad is logged twice.
        Do("wait 1.9");
        Assert.Contains("Heyzap started", Output);
        Assert.DoesNotContain("interstitial", Output);
        Do("wait 0.2");
        Assert.Single(Output.Split('\n'), l => l.Contains("interstitial"));
        Die();
        Do("tap PlayButton", "wait 0.5");
        Assert.Equal(4, PlayerPrefs.GetInt("TimesPlayed"));
        Die();
        Do("tap PlayButton", "wait 0.5");
        Assert.Equal(2, Output.Split('\n').Count(l => l.Contains("interstitial")));
        Assert.Equal(0, PlayerPrefs.GetInt("TimesPlayed"));
    }

    [Fact]
    public void TheTitleTapHidesTheTitleAndReadiesThePlayer()
    {
        Begin("tap TouchGUI");
        // The first tap hides the title and top score and runs the PlayerParent animator, which is
        // off again after 1.5 seconds. GasLeak and WaterSplash end up under Sphere, and FirstTouch
        // is disabled.
        Assert.False(Obj("CrossyBelrenix").activeSelf);
        Assert.False(Obj("TopScore").activeSelf);
        Assert.True(Get<Animator>("PlayerParent").enabled);
        Do("wait 1.5");
        Assert.False(Get<Animator>("PlayerParent").enabled);
        Assert.Same(Obj("Sphere").transform, Obj("GasLeak").transform.parent);
        Assert.Same(Obj("Sphere").transform, Obj("WaterSplash").transform.parent);
        Assert.False(Get<FirstTouch>("TouchGUI").enabled);
    }

    [Fact]
    public void ATapHopsForwardAndStartsTheCamera()
    {
        Begin("tap TouchGUI", "wait 0.5");
        // Half a second after the first tap the player stands at z 86.6 facing 0 degrees, and its
        // animator runs at speed 1.05.
        Near(182.5634f, -256.2253f, 86.6f, Pos("PlayerParent"));
        Assert.Equal(0f, Obj("PlayerComponent").transform.localEulerAngles.y, 1);
        Assert.Equal(1.05f, Get<Animator>("Player").speed);
        Assert.True(Get<CameraMovement>("Main Camera").MoveCamera);
    }

    [Fact]
    public void ForwardHopsScoreAndANewBestShowsOnTheRoadOnceARun()
    {
        Begin("tap TouchGUI", "wait 0.3", "tap TouchGUI", "wait 0.3");
        // Two forward hops give a score of 2, and the ShowOnRoad marker is expected at the root of
        // the hierarchy, labelled 1.
        Assert.Equal("2", Text("CurrentScore"));
        var marker = Obj("ShowOnRoad");
        Assert.True(marker.activeSelf);
        Assert.Null(marker.transform.parent);
        Assert.Equal("1", marker.GetComponent<TextMesh>().text);
        // The stub's ShowLeaderboardUI prints each board with the highest score reported to it, so
        // the line carries this run's 2.
        ScoreManager.instance.ShowLeaderboard();
        Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID: 2", Output);
        // The same marker object is reused: it is hidden after the restart and shown again on the
        // third hop of the new run, labelled 3 and standing 12 further along z than before.
        float z = marker.transform.position.z;
        Die();
        Do("tap PlayButton", "wait 15");
        Assert.False(marker.activeSelf);
        Do("tap TouchGUI", "wait 0.3", "tap TouchGUI", "wait 0.3", "tap TouchGUI", "wait 0.3");
        Assert.True(marker.activeSelf);
        Assert.Equal("3", marker.GetComponent<TextMesh>().text);
        Assert.Equal(z + 12, marker.transform.position.z, 0);
    }

    [Fact]
    public void ACarKillsThePlayerOnce()
    {
        Begin("hit Player Road1/Car/Mid");
        // The crash into the car's middle collider switches the window to GUI, turns the player's
        // collider off, hides TouchGUI and sets the Die flag.
        Assert.Equal("GUI", Game.CurrentWindowName);
        Assert.False(Get<BoxCollider>("Player").enabled);
        Assert.False(Obj("TouchGUI").activeSelf);
        Assert.True(Get<Animator>("Player").GetBool("Die"));
        Do("wait 1");
        Assert.True(Obj("GasLeak").activeSelf);
        Assert.Contains("plays Squeeze", Output);
        // A later hit with Water must leave the game-over window open with Top 0 and PlayerMother
        // shown.
        Do("wait 0.6", "hit Player Water");
        Assert.True(Obj("GUIWindow").activeSelf);
        Assert.Equal("Top 0", Text("TopScore"));
        Assert.True(Obj("PlayerMother").activeSelf);
    }

    [Fact]
    public void TrafficLightsBlockForwardHopsUntilLeft()
    {
        // While the player is inside the lights' trigger a tap leaves z at 80.6. After leaving it,
        // one tap moves z to 86.6, a hop of 6.
        Begin("hit Player \"Train Traffic Lights\"", "tap TouchGUI", "wait 0.5");
        Assert.Equal(80.6f, Pos("PlayerParent").z, 1);
        Do("part Player \"Train Traffic Lights\"", "tap TouchGUI", "wait 0.5");
        Assert.Equal(86.6f, Pos("PlayerParent").z, 1);
    }

    [Fact]
    public void TheEagleTakesAPlayerWhoLagsBehindTheCamera()
    {
        Begin("tap TouchGUI");
        // Waits in steps of 0.1, at most 100 of them, until the eagle appears. The ground
        // explosion must then be where the player stands.
        for (int i = 0; i < 100 && !Obj("Eagle").activeSelf; i++) Do("wait 0.1");
        Near(Obj("Player").transform.position, Obj("GroundExplosion").transform.position);
        // A tap once the eagle is out must leave Game.newPos unchanged.
        var target = Game.newPos;
        Do("tap TouchGUI", "wait 1");
        Assert.Equal(target, Game.newPos);
        Assert.False(Obj("Player").activeSelf);
        Assert.True(Obj("GroundExplosion").activeSelf);
        Do("wait 1.2");
        Assert.True(Obj("GUIWindow").activeSelf);
        // Restarting must bring back both the player and its shadow.
        Do("tap PlayButton", "wait 0.3");
        Assert.True(Obj("Player").activeSelf && Obj("Shadow").activeSelf);
    }

    [Fact]
    public void BoardingABoatCarriesThePlayerAndTheCamera()
    {
        Begin("tap TouchGUI", "wait 0.5", "enter Waters36/Boats/Boat Player");
        // Entering the boat's trigger parents both the player and the main camera to the boat and
        // sets both side stops.
        var boat = Obj("Waters36/Boats/Boat").transform;
        Assert.Same(boat, Obj("PlayerComponent").transform.parent);
        Assert.Same(boat, Camera.main.transform.parent);
        Assert.True(Game.LeftStop && Game.RightStop);
        Assert.Contains("plays WaterLog", Output);
        // A swipe of 100 along x steps off the boat. The player returns under PlayerParent facing
        // 0 degrees and the camera is unparented. Leaving the trigger afterwards starts the camera
        // moving again.
        Do("swipe TouchGUI 100 0", "wait 0.5");
        Assert.Same(Obj("PlayerParent").transform, Obj("PlayerComponent").transform.parent);
        Assert.Null(Camera.main.transform.parent);
        Assert.Equal("GamePlay", Game.CurrentWindowName);
        Assert.Equal(0f, Obj("PlayerComponent").transform.localEulerAngles.y, 1);
        Do("leave Waters36/Boats/Boat Player");
        Assert.True(Get<CameraMovement>("Main Camera").MoveCamera);
    }

    [Fact]
    public void ACoinIsCountedAndComesBack()
    {
        Begin("hit Coin Player");
        // The coin's hit hides its mesh, switches its sound source on and turns off its collider.
        Assert.False(Obj("CoinMesh").activeSelf);
        Assert.True(Get<AudioSource>("CoinSnd").enabled);
        Assert.False(Get<BoxCollider>("Coin").enabled);
        // By 2.6 seconds all three coin labels and the saved TotalCoins read 1 and the sound is
        // off again. Fifteen and a half seconds later the mesh and collider return.
        Do("wait 2.6");
        Assert.All(new[] { "CoinText", "CoinText2", "CoinText3" }, label => Assert.Equal("1", Text(label)));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(Get<AudioSource>("CoinSnd").enabled);
        Do("wait 15.5");
        Assert.True(Obj("CoinMesh").activeSelf);
        Assert.True(Get<BoxCollider>("Coin").enabled);
    }

    [Fact]
    public void APrizeAddsFiveToFourteenCoins()
    {
        Begin();
        Die();
        // The prize is opened after a death. At 4.8 seconds the random amount, checked only to lie
        // in 5 to 14, must match the saved total and both labels. The window closes within 2.5
        // more seconds while the Prize button stays shown.
        Do("tap Prize", "wait 4.8");
        int coins = PlayerPrefs.GetInt("TotalCoins");
        Assert.InRange(coins, 5, 14);
        Assert.Equal($"You've earned {coins} Coins", Text("EarnedCoinText"));
        Assert.Equal(coins.ToString(), Text("CoinText2"));
        Assert.True(Obj("PrizeWindow").activeSelf);
        Do("wait 2.5");
        Assert.False(Obj("PrizeWindow").activeSelf);
        Assert.True(Obj("Prize").activeSelf);
    }

    [Fact]
    public void TheFreeGiftBurstsIntoCoins()
    {
        Begin();
        var box = Get<Animator>("GiftBox");
        // GiftBoxIdle is read before and after one second, and it must have flipped, whichever
        // value it started with.
        bool idle = box.GetBool("GiftBoxIdle");
        Do("wait 1");
        Assert.NotEqual(idle, box.GetBool("GiftBoxIdle"));
        Do("tap FreeGift");
        Assert.True(box.GetBool("GiftBoxVibrate"));
        // At 2.05 seconds after the tap the box is gone and 31 cloned coins exist, each with x
        // between -2 and 2. After 3.2 more seconds every clone must be destroyed.
        Do("wait 2.05");
        Assert.False(Obj("GiftBox").activeSelf);
        Assert.True(Obj("GiftText").activeSelf);
        var coins = Host.Objects.Where(g => g.name == "GiftCoinPrefab(Clone)").ToList();
        Assert.Equal(31, coins.Count);
        Assert.All(coins, c => Assert.InRange(c.transform.position.x, -2f, 2f));
        Do("wait 3.2");
        Assert.DoesNotContain(Host.Objects, g => g.name == "GiftCoinPrefab(Clone)");
    }

    [Fact]
    public void GetCoinShowsARewardedAdForFiftyCoins()
    {
        Begin();
        Die();
        Do("tap getcoin", "wait 0.3");
        // The rewarded ad is logged, and its 50 coins are both saved and shown within 0.3 seconds
        // of the tap.
        Assert.Contains("rewarded ad", Output);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("50", Text("CoinText2"));
    }

    [Fact]
    public void TheSaveButtonTakesAScreenshot()
    {
        Begin();
        Die();
        Do("tap SaveButton");
        // The play button is hidden at the tap and back within 0.1 seconds.
        Assert.False(Obj("PlayButton").activeSelf);
        Do("wait 0.1");
        Assert.True(Obj("PlayButton").activeSelf);
        // The file name must end in groups of four, two, two and six digits plus .png, and its
        // first four bytes must equal the header given here.
        var png = Directory.GetFiles(data, "*.png").First();
        Assert.Matches(@"\d{4}-\d\d-\d\d-\d{6}\.png$", png);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(png).Take(4));
        Assert.NotNull(Get<GUITexture>("Photo").texture);
        Assert.True(Obj("PhotoFrame").activeSelf);
        // After 1.4 more seconds the photo frame animates and the save button stays disabled.
        Do("wait 1.4");
        Assert.True(Get<Animator>("PhotoFrame").enabled);
        Assert.False(Get<Share>("SaveButton").enabled);
    }

    [Fact]
    public void ThePlayButtonRestartsTheRun()
    {
        Begin("tap TouchGUI", "wait 0.5");
        Die();
        // StartPlay is called directly so its clearing of the Die flag is checked on its own,
        // before the PlayButton tap.
        Game.StartPlay();
        Assert.False(Get<Animator>("Player").GetBool("Die"));
        Do("tap PlayButton", "wait 0.3");
        // The 28 rows must cover z = -210, -204 and so on up to -48, in steps of 6 and in any
        // order. The first object sits at the row chosen by Rand, so a Rand of 3 puts it at -192.
        var rows = MainEnvironment.instance.Objects.Select(o => o.transform.localPosition.z).ToList();
        Assert.Equal(Enumerable.Range(0, 28).Select(i => -210f + 6 * i), rows.OrderBy(z => z));
        Assert.Equal(-210f + 6 * MainEnvironment.instance.Rand, rows[0]);
        Near(182.5634f, -256.2253f, 80.89f, Pos("PlayerParent"));
        Assert.Equal(0, ScoreManager.instance.ScoreCount);
        Assert.True(Obj("CrossyBelrenix").activeSelf);
        Assert.True(Obj("TouchGUI").activeSelf);
        Assert.False(Obj("GUIWindow").activeSelf);
        Assert.True(Obj("GreyScreen").activeSelf);
        Do("wait 1.5");
        Assert.False(Obj("GreyScreen").activeSelf);
        Assert.True(Get<BoxCollider>("Player").enabled);
        // After a second death, on the car's left collider, another StartPlay must put the car
        // back at x -40 and the Player back under PlayerComponent.
        Do("hit Player Road1/Car/Left", "wait 2");
        Game.StartPlay();
        Assert.Equal(-40f, Pos("Road1/Car").x);
        Assert.Same(Obj("PlayerComponent").transform, Obj("Player").transform.parent);
    }

    [Fact]
    public void DraggingLeftSelectsTheNextCharacter()
    {
        Begin();
        Die();
        Do("tap Character", "wait 0.5", "swipe TouchCharacterGUI -100 0", "wait 0.5");
        // A leftward drag of 100 on the character screen moves the selection from 0 to 1, the
        // locked Robot. Its price texts show and the play button takes its off texture.
        Assert.Equal(1, Selection.count);
        Assert.Equal("Robot", Text("Name"));
        Assert.True(Obj("Lock").activeSelf);
        Assert.Equal("0.99 $ /", Text("UnlockText"));
        Assert.Equal("100 Coin", Text("UnlockText1"));
        Assert.Equal("PlayOff", Selection.PlayButtonTex.texture.name);
        Assert.True(Get<Animator>("Robot").enabled);
        Assert.False(Get<Animator>("Hopper").enabled);
        // The selected character is scaled to 1.125 and centred at x 0, only its animator runs,
        // and the saved CurrentCharacter is still Hopper.
        Assert.Equal(1.125f, Obj("Robot").transform.localScale.x, 2);
        Assert.Equal(0f, Pos("Robot").x, 3);
        Assert.Equal("Hopper", PlayerPrefs.GetString("CurrentCharacter"));
    }

    [Fact]
    public void PlayingAnUnlockedCharacterSpawnsIt()
    {
        Begin();
        var first = CharacterStart.instance.Char;
        Die();
        // Playing the unlocked first character spawns a new Hopper clone and goes back to the
        // game-over window.
        Do("tap Character", "wait 0.5", "tap PlayButtonChar", "wait 0.5");
        Assert.NotSame(first, CharacterStart.instance.Char);
        Assert.Equal("Hopper(Clone)", CharacterStart.instance.Char.name);
        Assert.False(Obj("CharacterScreen").activeSelf);
        Assert.True(Obj("GUIWindow").activeSelf);
    }

    [Fact]
    public void TheFirstCharacterIsSpawnedOnThePlayer()
    {
        Begin();
        var start = CharacterStart.instance;
        Assert.Equal("Hopper(Clone)", start.Char.name);
        // The first spawned character hangs under Sphere at PositionToInstantiate.
        Assert.Same(Obj("Sphere").transform, start.Char.transform.parent);
        Near(start.PositionToInstantiate, start.Char.transform.position);
        Assert.Equal(0.5f, Get<Light>("Directional Light").intensity);
    }

    [Fact]
    public void TurningTheScreenLaysOutTheGUIAgain()
    {
        Start();
        // Portrait values are read after 1.5 seconds and landscape values after 0.1. The field of
        // view is 25.5 against 15.5, camera x 208.9 against 214.6, TouchGUI y scale 0.6 against 1,
        // and CoinText y 0.02 against 0.
        Do("screen 720 1280", "wait 1.5");
        Assert.Equal(50, Get<GUIText>("CurrentScore").fontSize);
        Assert.Equal(25.5f, Camera.main.fieldOfView);
        Assert.Equal(208.9f, Camera.main.transform.localPosition.x, 2);
        Assert.Equal(0.6f, Obj("TouchGUI").transform.localScale.y, 3);
        Assert.Equal(0.02f, Pos("CoinText").y, 3);
        Do("screen 1280 720", "wait 0.1");
        Assert.Equal(15.5f, Camera.main.fieldOfView);
        Assert.Equal(214.6f, Camera.main.transform.localPosition.x, 2);
        Assert.Equal(1f, Obj("TouchGUI").transform.localScale.y, 3);
        Assert.Equal(0f, Pos("CoinText").y, 3);
        // A Begin after the turn back to landscape must give TapToPlay a font size of 37.
        Begin();
        Assert.Equal(37, Get<GUIText>("TapToPlay").fontSize);
    }

    [Fact]
    public void GameOverPanelsShowASecondAfterTheWindowOpens()
    {
        Begin("hit Player Road1/Car/Mid", "wait 1.6");
        // TopMidBottomGUI needs at least four panels. None shows 1.6 seconds after the crash, and
        // one second later at least one of the first three shows while the fourth stays hidden.
        var panels = Get<GUIManager>("GUIWindow").TopMidBottomGUI;
        Assert.DoesNotContain(panels, p => p.activeSelf);
        Do("wait 1");
        Assert.Contains(panels.Take(3), p => p.activeSelf);
        Assert.False(panels[3].activeSelf);
    }

    [Fact]
    public void ButtonsShrinkWhilePressedAndActAfterTheirWait()
    {
        Begin("tap TouchGUI", "wait 0.3");
        Die();
        // OnMouseDown shrinks Rate to 0.8 and OnMouseUp restores 1. The link opens between 0.1 and
        // 0.25 seconds after release.
        Host.Send("Rate", "OnMouseDown");
        Assert.Equal(0.8f, Obj("Rate").transform.localScale.x, 3);
        Host.Send("Rate", "OnMouseUp");
        Assert.Equal(1f, Obj("Rate").transform.localScale.x, 3);
        Do("wait 0.1");
        Assert.DoesNotContain("[open url]", Output);
        Do("wait 0.15");
        Assert.Contains("[open url] https://play.google.com/store/apps/details?id=", Output);
        // The board shows 1, the single hop of this run.
        Do("tap LeaderBoardButton", "wait 0.3");
        Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID: 1", Output);
        // The turn to portrait comes just before the Character tap, and after 0.3 seconds the
        // camera still has the landscape x of 214.6.
        Do("screen 720 1280", "tap Character", "wait 0.3");
        Assert.Contains("Analytics screen: Character Selection Screen", Output);
        Assert.Equal(214.6f, Camera.main.transform.localPosition.x, 2);
        Assert.True(Obj("CharacterScreen").activeSelf);
        Assert.False(Obj("GUIWindow").activeSelf);
    }

    [Fact]
    public void SoundsPlayOnTheSharedSourceAndCoinAndMissileSourcesSwitch()
    {
        Begin();
        var sounds = SoundManager.instance;
        // Each of these is expected to log SoundManager playing its clip.
        sounds.PlayTouchSound();
        sounds.PlayWaterLogSound();
        sounds.PlayWaterSplashSound();
        sounds.PlayTrainHornSound();
        sounds.PlaySqueezeSound();
        sounds.PlayHighScoreSound();
        sounds.PlayFlirtSound();
        foreach (var clip in new[] { "TouchSound", "WaterLog", "WaterSplash", "TrainHorn", "Squeeze", "HighScore", "Flirt" })
            Assert.Contains("SoundManager plays " + clip, Output);
        // The coin and missile sources switch on. The coin source is off again within 1.1 seconds,
        // while the missile source lasts past that and is off by 5.1.
        sounds.PlayCoinSound();
        sounds.PlayMissileSound();
        Do("wait 0.1");
        Assert.True(Get<AudioSource>("CoinSnd").enabled && Get<AudioSource>("MissileSnd").enabled);
        Do("wait 1");
        Assert.False(Get<AudioSource>("CoinSnd").enabled);
        Assert.True(Get<AudioSource>("MissileSnd").enabled);
        Do("wait 4");
        Assert.False(Get<AudioSource>("MissileSnd").enabled);
    }

    [Fact]
    public void TheEnvironmentIsShuffledPooledAndCleanedUp()
    {
        Begin();
        var main = MainEnvironment.instance;
        // The first environment object sits at the row chosen by Rand, and some Decor object is at
        // local z 0.
        Assert.Equal(-210f + 6 * main.Rand, main.Objects[0].transform.localPosition.z);
        Assert.Contains(Host.Objects, g => g.name.StartsWith("Decor") && g.transform.localPosition.z == 0);
        foreach (var trees in Host.Objects.Where(g => g.name == "Trees"))
        {
            // The first three children of each Trees group must show as a prefix, because sorting
            // shown-first must leave the list unchanged. So shown, shown, hidden passes and
            // hidden, shown, shown fails.
            var shown = Enumerable.Range(0, 3).Select(i => trees.transform.GetChild(i).gameObject.activeSelf).ToList();
            Assert.Equal(shown.OrderByDescending(s => s), shown);
        }
        float z = Pos("Grass0").z;
        // Entering the pool trigger moves Grass0 264 forward along z.
        Do("enter PoolTrigger Grass0");
        Assert.Equal(z + 264, Pos("Grass0").z);
        // A car front hitting the player logs the collision, and StartSign must be destroyed
        // within 9 seconds.
        Do("hit Road1/Car/Front Player");
        Assert.Contains("CarCollided with: Player : Player", Output);
        Assert.NotNull(Obj("StartSign"));
        Do("wait 9");
        Assert.Null(Obj("StartSign"));
    }

    [Fact]
    public void PausingSetsBothCamerasToTenAndTheNextTurnLaysOutTheGUI()
    {
        Begin("pause yes", "show \"Main Camera\"", "show \"GUI Camera\"");
        // Pausing gives both cameras a field of view of 10, counted from the shown lines. After
        // unpausing, a turn to portrait lays out the GUI again within 0.1 seconds.
        Assert.Equal(2, Output.Split('\n').Count(l => l.Contains(" camera: fieldOfView=10")));
        Do("pause no", "screen 720 1280", "wait 0.1");
        Assert.Equal(25.5f, Camera.main.fieldOfView);
        Assert.Equal(0.6f, Obj("TouchGUI").transform.localScale.y, 3);
    }
}
