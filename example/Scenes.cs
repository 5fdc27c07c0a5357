// The host's scenes: scene "0" (the loader), scene "1" (the game) and the "Main Environment" resource, built in
// code as the editor would have saved them, with the names, tags and wiring that the scripts expect.
// Art, sounds and textures are blank placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The selection row in the character screen and CharacterStart's prefabs are both built from
    /// this list, so index i names the same character in both.
    /// </summary>
    static readonly string[] Characters = { "Hopper", "Robot", "Duck", "Cat" };

    // Forgets everything, registers the scenes and the resource, and loads the loader scene, whose LoadScene loads the game.
    public static void Start(string persistentDataPath)
    {
        // Reset must come first: it clears any scenes and resources registered before and reads
        // the saved preferences under the given folder.
        Host.Reset(persistentDataPath);
        // The resource is built at once and kept out of the scene as a prefab; the scenes are only
        // registered here and are built when loaded.
        Host.AddResource("Main Environment", World);
        Host.AddScene("0", Loader);
        Host.AddScene("1", Game);
        Host.LoadScene("0");
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        // The tag is set before parenting and activation. The position is local, so a child's x, y
        // and z are offsets from its parent.
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static GameObject Solid(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        // The BoxCollider makes the object touchable: Host.Contact reports nothing for an object
        // without an enabled collider.
        var g = Make(name, parent, x, y, z, tag: tag);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static GUIText Label(string name, GameObject parent, string text, bool active = true)
    {
        var label = Make(name, parent, active: active).AddComponent<GUIText>();
        label.text = text;
        // Every label starts at font size 20, which show prints.
        label.fontSize = 20;
        return label;
    }

    static Button MakeButton(string name, GameObject parent, GameObject[] enable = null, GameObject[] disable = null)
    {
        var g = Make(name, parent);
        g.AddComponent<GUITexture>();
        var button = g.AddComponent<Button>();
        // Every button gets the same WaitingTime of 0.2. A button built without lists gets empty
        // arrays, never null.
        button.WaitingTime = 0.2f;
        button.ObjectsToEnable = enable ?? new GameObject[0];
        button.ObjectsToDisable = disable ?? new GameObject[0];
        return button;
    }

    static void Loader()
    {
        var loading = Make("Loading");
        var orient = loading.AddComponent<DeviceOrientForMainScreen>();
        orient.LoadingWheel = Make("LoadingWheel", loading);
        // Two sprite assets for the orientation script. The renderer starts with the landscape
        // one, and Reset's default screen of 1280 by 720 is landscape.
        orient.LandScapeSprite = new Sprite { name = "LandScapeSprite" };
        orient.PortraitSprite = new Sprite { name = "PortraitSprite" };
        loading.AddComponent<SpriteRenderer>().sprite = orient.LandScapeSprite;
        Make("LoadScene").AddComponent<LoadScene>();
        Make("AdManager").AddComponent<AdManager>();
        // GoogleAnalyticsV3 calls DontDestroyOnLoad in Awake, so this loader-scene object survives
        // the load of the game scene.
        Make("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
        Make("StoreKitEventListener").AddComponent<StoreKitEventListener>();
    }

    static void Game()
    {
        // Tagged MainCamera so Camera.main finds it; the position is a world position, since the
        // camera has no parent.
        var camera = Make("Main Camera", null, 214.6f, -185f, -10.05f, tag: "MainCamera");
        // The main camera comes first and the GUI camera second; DeviceOrient and CameraMovement
        // both get this same array.
        Camera[] cameras = { camera.AddComponent<Camera>(), Make("GUI Camera").AddComponent<Camera>() };
        var light = Make("Directional Light").AddComponent<Light>();

        var playerParent = Make("PlayerParent", null, 182.5634f, -256.2253f, 80.89f);
        // The parent's Animator starts disabled, while the Player's own Animator below starts
        // enabled.
        playerParent.AddComponent<Animator>().enabled = false;
        var playerComponent = Make("PlayerComponent", playerParent, -0.1310329f, 3.868204f, -23.72272f);
        // The player sits three levels deep (PlayerParent, PlayerComponent, Player), each offset
        // from the one above. It is tagged "Player" and solid, so contacts can be sent to it.
        var player = Solid("Player", playerComponent, -0.1428415f, -6.65f, -0.9902474f, "Player");
        player.AddComponent<Animator>();
        var mother = Make("PlayerMother", player);
        var sphere = Make("Sphere", mother, 0, -1.4f, 0);
        var shadow = Make("Shadow", player);
        // GasLeak and WaterSplash start inactive. Each is one object shared by Player, FirstTouch
        // and GameManager (and, for GasLeak, PlayerColliderExtra), so all of them see the same
        // activation.
        var gasLeak = Make("GasLeak", active: false);
        var splash = Make("WaterSplash", active: false);
        var script = player.AddComponent<Player>();
        script.WaterSplash = splash;
        script.Shadow = shadow;
        script.SideCollisionEffect = Make("SideCollisionEffect", active: false);
        script.GasLeak = gasLeak;
        script.PlayerMother = mother;
        // A second collider, a child of Player, carrying its own script and the same GasLeak.
        Solid("PlayerExtraCollider", player).AddComponent<PlayerColliderExtra>().GasLeak = gasLeak;
        // A TextMesh under PlayerParent; it is inactive, so show lists its text only after
        // something activates it.
        var showOnRoad = Make("ShowOnRoad", playerParent, active: false).AddComponent<TextMesh>();
        var eagle = Make("Eagle", null, 182f, -200f, 110f, false);
        var explosion = Make("GroundExplosion", active: false);
        var rocket = Make("Rocket");
        var grey = Make("GreyScreen");
        grey.AddComponent<Animator>();
        // Same x and y as PlayerParent at z 187.4809, so children at local z -130 and -100 sit at
        // world z 57.4809 and 87.4809.
        var straight = Make("ObjectsToMoveStraightOnlyWidPlayer", null, 182.5634f, -256.2253f, 187.4809f);
        // Two trees 20 units either side of the player's line, tagged DontCollideWithPlayer.
        Solid("TreeLeft", straight, 20, 0, -130, "DontCollideWithPlayer");
        Solid("TreeRight", straight, -20, 0, -130, "DontCollideWithPlayer");
        var coinBox = Solid("CoinBox", straight, 0, 0, -100, "CoinBox");

        var title = Make("CrossyBelrenix");
        title.AddComponent<GUITexture>();
        var topScore = Label("TopScore", null, "");
        var currentScore = Label("CurrentScore", null, "0");
        var coinText = Label("CoinText", null, "0");
        Label("TapToPlay", null, "Tap to play").gameObject.AddComponent<GUITextReSizing>();
        var touchGui = Make("TouchGUI");
        touchGui.AddComponent<GUITexture>();
        // TouchGUI carries both TouchArea and FirstTouch, and Send delivers to every script on the
        // object, so one tap on TouchGUI reaches both.
        touchGui.AddComponent<TouchArea>().Player = player;
        var first = touchGui.AddComponent<FirstTouch>();
        first.CrossyBelrenix = title;
        first.PlayerParent = playerParent;
        first.GasLeak = gasLeak;
        first.Splash = splash;
        first.Sphere = sphere;
        first.TopScore = topScore.gameObject;

        // GUIWindow starts inactive, so its buttons cannot be tapped (Send finds active objects
        // only) until something activates the window; show can still inspect them.
        var window = Make("GUIWindow", active: false);
        var manager = window.AddComponent<GUIManager>();
        // Four panels, all inactive, kept in the array in the order they are made.
        manager.TopMidBottomGUI = new[] { "Top", "Mid", "Bottom", "LeaderBoardPanel" }.Select(n => Make(n, window, active: false)).ToArray();
        manager.LeaderBoard = Make("LeaderBoard", window);
        manager.PhotoFrame = Make("PhotoFrame", window, active: false);
        manager.PhotoFrame.AddComponent<Animator>().enabled = false;
        var characterScreen = Make("CharacterScreen", active: false);
        var prizeWindow = Make("PrizeWindow", active: false);
        var scoreObject = Make("ScoreManager");
        // The play button enables TouchGUI and disables the window and the photo frame.
        var play = MakeButton("PlayButton", window, new[] { touchGui }, new[] { window, manager.PhotoFrame });
        var save = MakeButton("SaveButton", window);
        var share = save.gameObject.AddComponent<Share>();
        // Share sits disabled on the save button; a tap still delivers OnMouseDown to it, since
        // Send reaches disabled scripts too.
        share.enabled = false;
        share.ObjectsToDisable = new[] { play.gameObject, touchGui };
        share.Photo = Make("Photo", manager.PhotoFrame).AddComponent<GUITexture>();
        var prize = MakeButton("Prize", window, new[] { prizeWindow });
        // The prize button disables itself; this list is set after creation because the button
        // must exist before it can be named in its own list.
        prize.ObjectsToDisable = new[] { prize.gameObject };
        MakeButton("Rate", window);
        var leaderBoard = MakeButton("LeaderBoardButton", window);
        // The leaderboard button stores the ScoreManager's GameObject and a method name. The
        // ScoreManager component is added to that object further down, which works because only
        // the GameObject is stored here.
        leaderBoard.Reciver = scoreObject;
        leaderBoard.MethodName = "ShowLeaderboard";
        MakeButton("Character", window, new[] { characterScreen }, new[] { window });
        MakeButton("getcoin", window);
        var coinText2 = Label("CoinText2", window, "0");

        var selection = Make("TouchCharacterGUI", characterScreen).AddComponent<TouchForCharacterSelectionScreen>();
        selection.gameObject.AddComponent<GUITexture>();
        var row = Make("Characters", characterScreen);
        // Row children sit at local x 0, -0.1, -0.2 and -0.3 for Hopper, Robot, Duck and Cat.
        selection.AllCharacters = Characters.Select((n, i) => Make(n, row, -0.1f * i)).ToArray();
        // Only the first character's Animator starts enabled.
        foreach (var c in selection.AllCharacters) c.AddComponent<Animator>().enabled = c == selection.AllCharacters[0];
        selection.BigSize = new Vector3(1.5f, 1.5f, 1.5f);
        selection.NormalSize = new Vector3(1, 1, 1);
        selection.Name = Label("Name", characterScreen, "");
        selection.Lock = Make("Lock", characterScreen, active: false);
        selection.UnlockText = Label("UnlockText", characterScreen, "", false);
        selection.UnlockText1 = Label("UnlockText1", characterScreen, "", false);
        selection.NotEnoughCoin = Label("NotEnoughCoin", characterScreen, "", false);
        selection.FontsToResize = new[] { selection.Name, selection.UnlockText, selection.UnlockText1, selection.NotEnoughCoin };
        selection.TopScore = topScore.gameObject;
        // SwipeSound is a prefab, out of the scene and getting no messages. The AudioSource added
        // after marking still belongs to it, since Prefab only flags the root.
        selection.SwipeSound = Host.Prefab(Make("SwipeSound"));
        selection.SwipeSound.AddComponent<AudioSource>();
        selection.PlayButton = Make("PlayButtonChar", characterScreen);
        selection.PlayButtonTex = selection.PlayButton.AddComponent<GUITexture>();
        // The chained assignment gives the button's current texture and PlayButtonTextureOn the
        // same PlayOn asset.
        selection.PlayButtonTextureOn = selection.PlayButtonTex.texture = new Texture { name = "PlayOn" };
        selection.PlayButtonTextureOff = new Texture { name = "PlayOff" };
        var playCharacter = selection.PlayButton.AddComponent<PlayButtonCharacterSelect>();
        playCharacter.WaitingTime = 0.2f;
        playCharacter.ObjectsToEnable = new[] { window };
        playCharacter.ObjectsToDisable = new[] { characterScreen };
        playCharacter.TouchCharacterGUI = selection.gameObject;
        playCharacter.PlayButtonTexture = selection.PlayButton;
        var coinText3 = Label("CoinText3", characterScreen, "0");

        var score = scoreObject.AddComponent<ScoreManager>();
        score.CurrentScore = currentScore;
        score.TopScore = topScore;
        score.SaveButton = save.gameObject;
        score.ShowOnRoad = showOnRoad;

        var sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        var sounds = sound.AddComponent<SoundManager>();
        // Every public AudioClip field of SoundManager gets a clip named after the field, so a
        // played sound prints that field's name.
        foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip))) f.SetValue(sounds, new AudioClip { name = f.Name });
        sounds.MissileSnd = Make("MissileSnd", sound);
        sounds.CoinSnd = Make("CoinSnd", sound);
        // Both child sound sources start disabled.
        sounds.MissileSnd.AddComponent<AudioSource>().enabled = false;
        sounds.CoinSnd.AddComponent<AudioSource>().enabled = false;

        var coins = Make("PrizeAndCoinManager").AddComponent<PrizeAndCoinManager>();
        coins.EarnedCoinText = Label("EarnedCoinText", prizeWindow, "", false);
        coins.ObjectsToEnableAfterFinish = new[] { prize.gameObject };
        coins.ObjectsToDisableAfterFinish = new[] { prizeWindow };
        coins.CoinBox = coinBox;
        // ObjectPooling gets the row of trees and the coin box that moves with the player.
        coins.ObjectPooling = straight;
        coins.MainPlayer = player;
        // One coin count is shown in three places: the game screen, the GUI window and the
        // character screen.
        coins.CoinGUI = new[] { coinText, coinText2, coinText3 };

        var characterStart = Make("CharacterStart").AddComponent<CharacterStart>();
        // These are separate prefab objects with the same names as the selection row. They stay
        // out of the scene, so Host.Find and show never return them.
        characterStart.AllCharacters = Characters.Select(n => Host.Prefab(Make(n))).ToArray();
        // Read once here, after parenting, so it is Sphere's world position. With no rotation or
        // scale, it is the sum of the offsets down PlayerParent, PlayerComponent, Player,
        // PlayerMother and Sphere: about (182.29, -260.41, 56.18).
        characterStart.PositionToInstantiate = sphere.transform.position;
        characterStart.Scale = new Vector3(1, 1, 1);
        characterStart.PlayerSphere = sphere;
        characterStart.light = light;

        var gift = Make("FreeGift").AddComponent<TouchFreeGift>();
        gift.GiftBox = Make("GiftBox", gift.gameObject);
        gift.GiftBox.AddComponent<Animator>();
        // GiftCoin sits 1 unit above FreeGift; GiftCoinPrefab is a prefab and carries
        // CoinSelfDestruct.
        gift.Coin = Make("GiftCoin", gift.gameObject, 0, 1, 0).transform;
        gift.CoinPrefab = Host.Prefab(Make("GiftCoinPrefab")).transform;
        gift.CoinPrefab.gameObject.AddComponent<CoinSelfDestruct>();
        gift.Text = Label("GiftText", gift.gameObject, "Free coins!", false).gameObject;

        var orient = Make("DeviceOrient").AddComponent<DeviceOrient>();
        orient.AllGuiTextures = new[] { touchGui, title, play.gameObject, save.gameObject, prize.gameObject };
        orient.Cameras = cameras;
        orient.AllGuiTexts = new[] { currentScore, topScore, coinText };
        orient.CharacterScreen = characterScreen;
        orient.ObjToFixZ = new[] { coinText.gameObject };
        orient.FreeCoin = gift.gameObject;

        var follow = camera.AddComponent<CameraMovement>();
        follow.Player = player;
        follow.BothCameras = cameras;

        var game = Make("GameManager").AddComponent<GameManager>();
        game.Player = player;
        game.PlayerParent = playerParent;
        game.GUIWindow = window;
        game.TouchGUI = touchGui;
        game.CurrentScore = currentScore;
        game.Eagle = eagle;
        game.Shadow = shadow;
        game.ObjectsToMoveStraightOnlyWidPlayer = straight;
        game.PlayerComponent = playerComponent;
        game.GroundExplosion = explosion;
        // Same x and y as PlayerParent, but further along z at 270.
        game.PositionToInstantiate = new Vector3(182.5634f, -256.2253f, 270f);
        game.Scale = new Vector3(1, 1, 1);
        game.PlayerMother = mother;
        game.GreyScreen = grey;
        game.GasLeak = gasLeak;
        game.CrossyBelrenix = title;
        game.Rocket = rocket;
        game.WaterSplash = splash;
    }

    static GameObject World()
    {
        // AddResource makes this a prefab, so the whole tree stays out of the scene until copied;
        // in a copy, references between its own objects point at the copies.
        var root = Make("Main Environment");
        var main = root.AddComponent<MainEnvironment>();
        // Objects holds the 28 rows in order, and Objects1 holds 28 vectors, all zero at first.
        main.Objects = Enumerable.Range(0, 28).Select(i => Row(root, i)).ToArray();
        main.Objects1 = new Vector3[28];
        var startArea = Make("StartArea", root, 0, 0, -216);
        main.FixEnvironments = new[] { startArea };
        // FixPosition keeps StartArea's local position, (0, 0, -216).
        main.FixPosition = new[] { startArea.transform.localPosition };
        var scenery = Make("Scenery", root);
        // Decor0 to Decor2 sit at z 300, 400 and 500.
        scenery.AddComponent<Environment>().Environments = Enumerable.Range(0, 3).Select(i => Make("Decor" + i, scenery, 0, 0, 300 + 100 * i)).ToArray();
        var coin = Solid("Coin", root, 0, 0, -198, "DontCollideWithPlayer").AddComponent<CoinCollector>();
        coin.CoinMesh = Make("CoinMesh", coin.gameObject);
        // CoinCollectionAnim is a sibling of the coin, not its child, and starts inactive.
        coin.CoinCollectionAnim = Make("CoinCollectionAnim", root, 0.5f, 0.5f, 1, false);
        Solid("PoolTrigger", root, 0, 0, -240).AddComponent<ObjectPooling>();
        Solid("MaxPosTracker", root, 0, 0, -230).AddComponent<PlayerMaxPosTracker>();
        var destroyer = Make("Destroyer", root).AddComponent<DestroyObjectAfterCertainTime>();
        // One object, StartSign, with a WaitingTime of 10.
        destroyer.ObjectsToDestroy = new[] { Make("StartSign", root, 0, 0, -212) };
        destroyer.WaitingTime = 10;
        return root;
    }

    // Rows 6 apart in z: grass with trees, roads with a car, rails with a train, and water with boats.
    static GameObject Row(GameObject root, int i)
    {
        // The pattern repeats every 7 rows: i = 0 to 6 give Grass, Road, Grass, Rail, Grass, Road,
        // Waters. So 28 rows hold 12 grass, 8 road, 4 rail and 4 water rows.
        string kind = new[] { "Grass", "Road", "Grass", "Rail", "Grass", "Road", "Waters" }[i % 7];
        // Names carry the index, with 30 added for water rows: Grass0, Road1, and so on, with
        // Waters36 for i = 6. z runs from -210 for i = 0 to -48 for i = 27.
        var row = Solid(kind == "Waters" ? kind + (30 + i) : kind + i, root, 0, 0, -210 + 6 * i);
        if (kind == "Grass")
        {
            var trees = Make("Trees", row);
            for (int t = 0; t < 3; t++)
            {
                // Three trees at local x -10, 0 and 10, all inactive, each with four solid faces.
                var tree = Make("Tree" + t, trees, -10 + 10 * t, 0, 0, false);
                foreach (var face in new[] { "TreeFront", "TreeBack", "TreeLeft", "TreeRight" }) Solid(face, tree, tag: "DontCollideWithPlayer");
            }
            trees.AddComponent<RandomizeTree>();
        }
        else if (kind == "Road")
        {
            // All eight roads have a "Car", so a path such as "Car/Front" hits the first active
            // one found, while "Road1/Car/Front" picks one road.
            var car = Make("Car", row, -40);
            Solid("Left", car, 0, 0, -1, "SideCollider");
            Solid("Right", car, 0, 0, 1, "SideCollider");
            Solid("Mid", car, tag: "MidCollider");
            Solid("Front", car, 2).AddComponent<CarCollisionFrontDetection>();
        }
        else if (kind == "Rail")
        {
            Solid("Train", row, -60);
            Solid("Train Traffic Lights", row, 0, 0, -3, "DontCollideWithPlayer");
        }
        else
        {
            Solid("Water", row);
            var boats = Make("Boats", row);
            // The Boats parent is turned 90 degrees and scaled 100 times, and each boat turns -90
            // back, so the boats' local z of -0.32 and 0.1 are in the parent's scaled space.
            boats.transform.localEulerAngles = new Vector3(0, 90, 0);
            boats.transform.localScale = new Vector3(100, 100, 100);
            foreach (var (name, z) in new[] { ("Boat", -0.32f), ("InitialBoat", 0.1f) })
            {
                var boat = Solid(name, boats, 0, 0, z);
                boat.transform.localEulerAngles = new Vector3(0, -90, 0);
                boat.AddComponent<WaterBoat>();
            }
        }
        return row;
    }
}
