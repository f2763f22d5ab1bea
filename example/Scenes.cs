// The host's scenes: each builds its objects and sets their fields as a scene file would. There is
// no art: a sprite, clip or material is a bare named object.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers the scenes in build order.</summary>
    public static void Register()
    {
        // Build order gives these indices: splash 0, game 1, characters 2, vr_mode 3, loader 4.
        // The game and vr_mode scenes share one builder and differ only in the vr flag.
        SceneManager.AddScene("splash", Splash);
        SceneManager.AddScene("game", () => Game(false));
        SceneManager.AddScene("characters", Characters);
        SceneManager.AddScene("vr_mode", () => Game(true));
        // The loader scene holds one object, which carries only loadGame.
        SceneManager.AddScene("loader", () => Make("loader").AddComponent<loadGame>());
    }

    // ---- helpers ----

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        // The parent is set before SetActive, so an object made inactive is already in its place
        // in the hierarchy; the loading panel is built this way.
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        Text label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, Component target, string method, GameObject parent = null)
    {
        Button button = Make<Button>(name, parent);
        button.onClickTarget = target;
        button.onClickMethod = method;
        return button;
    }

    /// <summary>
    /// Colliders are triggers unless trigger is false. The position is local to the parent, or a
    /// world position when the parent is null.
    /// </summary>
    static GameObject Box(string name, GameObject parent, float x, float y, float z, Vector3 size, string tag = "Untagged", bool trigger = true)
    {
        GameObject go = Make(name, parent);
        go.tag = tag;
        go.transform.localPosition = new Vector3(x, y, z);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>Something on the road, 0.3 wide and deep, in a lane (x -0.35, 0 or 0.35) at z.</summary>
    static GameObject Thing(string name, GameObject tile, float x, float z, string tag = "Untagged")
    {
        // The box is 1 tall and centred at y 0.5, so it spans from the road surface at 0 up to 1.
        // In a side lane at x 0.35 it covers 0.2 to 0.5.
        return Box(name, tile, x, 0.5f, z, new Vector3(0.3f, 1, 0.3f), tag);
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        // With no art, an asset is only a new object that carries its name.
        return new T { name = name };
    }

    // ---- scene 0 ----

    static void Splash()
    {
        Splash splash = Make<Splash>("splash");
        GameObject story = Make("story");
        // The story CanvasGroup and Image share one object, and that group starts at alpha 0 like
        // the logo.
        splash.storyCanvas = story.AddComponent<CanvasGroup>();
        splash.storyCanvas.alpha = 0;
        splash.storyBoard = story.AddComponent<Image>();
        splash.storyImages = new[] { Asset<Sprite>("story 1"), Asset<Sprite>("story 2"), Asset<Sprite>("story 3") };
        // The skip button calls the method named "skip" on the Splash component.
        splash.skipButton = Button("skip", splash, "skip");
        splash.logoCanvas = Make<CanvasGroup>("logo");
        splash.logoCanvas.alpha = 0;
        // The loading panel starts inactive; its background image and tip label are its children,
        // so they appear with it.
        splash.loadingPanel = Make("loading", null, false);
        splash.loadingBackgroundImage = Make<Image>("loading background", splash.loadingPanel);
        splash.backgroundImages = new[] { Asset<Sprite>("background 1"), Asset<Sprite>("background 2") };
        splash.tipText = Label("tip", "", splash.loadingPanel);
        // The tip label starts empty, and these are the strings placed in tipSet.
        splash.tipSet = new[] { "hold the screen left or right to steer", "double tap to boost when the bar is full" };
    }

    // ---- scene 1: the home screen and the race ----

    static Button PrefabButton(string name, string method)
    {
        // The icon carries both the Button and its powerupButtons target, so the method name is
        // looked up on that prefab's own component.
        GameObject icon = Engine.Prefab(name);
        Button button = icon.AddComponent<Button>();
        button.onClickTarget = icon.AddComponent<powerupButtons>();
        button.onClickMethod = method;
        return button;
    }

    static GameObject Coin(GameObject parent, float x, float z)
    {
        // The "coins" tag is set on the coin's collider box, a 0.3 by 1 by 0.3 trigger.
        GameObject coin = Thing("coin", parent, x, z, "coins");
        coin.AddComponent<coinLogic>();
        coin.AddComponent<rotateObject>();
        return coin;
    }

    static GameObject Road(GameObject tile, string tag)
    {
        tile.tag = tag;
        BoxCollider box = tile.AddComponent<BoxCollider>();
        // A tile is 1.2 wide (x from -0.6 to 0.6) and 20 deep, which matches the 20-unit spacing
        // of the first tiles laid out below.
        box.size = new Vector3(1.2f, 0.2f, 20);
        box.isTrigger = true;
        return tile;
    }

    /// <summary>A pooled road tile: nothing that ends a race but fall boxes along its edges.</summary>
    static GameObject PooledRoad(string name, string tag)
    {
        GameObject tile = Road(Engine.Prefab(name), tag);
        foreach (float x in new[] { -0.55f, 0.55f })
            Box("edge", tile, x, 0.5f, 0, new Vector3(0.1f, 1, 20)).AddComponent<fallBox>();
        return tile;
    }

    static GameObject BoxObstacle(GameObject parent, float x, float z)
    {
        GameObject box = Thing("box", parent, x, z);
        obstacleLogic logic = box.AddComponent<obstacleLogic>();
        logic.currentObstacle = obstacleLogic.obstacleCases.obstacleBox;
        // The explode effect is on the box itself, while the box effect is an inactive child; the
        // barrier data is set as an empty object.
        logic.obstacleBox = new ObstacleBox { explodeEffect = box.AddComponent<ParticleSystem>(), BoxEffect = Make("box effect", box, false) };
        logic.barrierObstacle = new BarrierObstacle();
        return box;
    }

    static GameObject RailWithCar(GameObject tile)
    {
        Road(tile, "railwithcar");
        // The boarding pass spans the full 1.2 width at z -8, the front of the train's 2-deep box
        // (z -8 to -6), so every lane meets it.
        Box("boarding pass", tile, 0, 0.5f, -8, new Vector3(1.2f, 1, 0.3f), "boardingpass");
        GameObject car = Box("train", tile, 0, 0, -7, new Vector3(0.4f, 1, 2));
        car.AddComponent<currentCar>();
        car.AddComponent<trainScript>();
        // This gives six coins in the middle lane at local z -4, -2, 0, 2, 4 and 6.
        for (int z = -4; z <= 6; z += 2) Coin(tile, 0, z);
        return tile;
    }

    /// <summary>
    /// Builds the HUD and its panels, the kart, the cameras, then either the VR controller or the
    /// home screen, then the road pools and spawners, the first five tiles, the rival and the
    /// scenery.
    /// </summary>
    static void Game(bool vr)
    {
        // The heads-up display.
        GameObject hud = Make("hud");
        // The in-game UI starts inactive, as do the game over, pause and quit panels.
        GameObject inGameUI = Make("in-game UI", hud, false);
        Text score = Label("score", "0", inGameUI);
        Text coins = Label("coins", "0", inGameUI);
        Slider boostBar = Make<Slider>("boost bar", inGameUI);
        boostBar.gameObject.AddComponent<CanvasGroup>();
        boostBar.gameObject.AddComponent<fadeOutCanvas>();
        Image boostFill = Make<Image>("boost fill", boostBar.gameObject);
        // Two slots are made and the second starts inactive; availableSlots is set to 2 below.
        GameObject[] slots = { Make("power-up slot 1", inGameUI), Make("power-up slot 2", inGameUI, false) };
        GameObject announce = Make("announce", hud);
        announce.AddComponent<Animator>();
        announce.AddComponent<AnnounceText>().announceUIText = announce.AddComponent<Text>();

        GameObject gameOver = Make("game over", hud, false);
        // The game over panel starts at alpha 0 and carries fadeInCanvas.
        gameOver.AddComponent<CanvasGroup>().alpha = 0;
        gameOver.AddComponent<fadeInCanvas>();
        GameOverUI gameOverUI = gameOver.AddComponent<GameOverUI>();
        Text finalScore = Label("final score", "", gameOver);
        Text finalHighScore = Label("final high score", "", gameOver);
        Text finalCoins = Label("final coins", "", gameOver);
        // Each button names a method on the component it targets, and Program.Click looks that
        // method up by name.
        Button("retry", gameOverUI, "reloadGame", gameOver);
        Button("back home", gameOverUI, "goHome", gameOver);
        Button("characters", gameOverUI, "characters", gameOver);
        shareSocial share = gameOver.AddComponent<shareSocial>();
        Button("share", share, "shareText", gameOver);
        Button("rate", share, "rateInGooglePlay", gameOver);

        GameObject pause = Make("pause", hud, false);
        pauseScreenButtons pauseButtons = pause.AddComponent<pauseScreenButtons>();
        Button("continue", pauseButtons, "continueGame", pause);
        Button("pause home", pauseButtons, "goToHome", pause);
        Button("pause quit", pauseButtons, "Quit", pause);

        GameObject quit = Make("quit dialog", hud, false);
        QuitGameDialog quitDialog = quit.AddComponent<QuitGameDialog>();
        quitDialog.quitPanel = quit;
        Button("keep playing", quitDialog, "continuePlaying", quit);
        Button("quit game", quitDialog, "Quit", quit);

        UIManager ui = Make<UIManager>("ui");
        ui.inGameUI = inGameUI;
        ui.gameOverScreen = gameOver;
        ui.powerUpSlider = boostBar;
        ui.coinText = coins;
        // vRUi is always set, but its panels and labels are filled only in the VR scene, so in the
        // other scene its fields are not assigned here.
        ui.vRUi = new VRUI();
        if (vr)
        {
            VRUI eyes = ui.vRUi;
            eyes.leftGameOverPanel = Make("left game over", hud, false);
            eyes.rightGameOverPanel = Make("right game over", hud, false);
            eyes.leftGameOverScore = Label("left score", "", eyes.leftGameOverPanel);
            eyes.rightGameOverScore = Label("right score", "", eyes.rightGameOverPanel);
            eyes.leftGameOverHighscore = Label("left high score", "", eyes.leftGameOverPanel);
            eyes.rightGameOverHighscore = Label("right high score", "", eyes.rightGameOverPanel);
            eyes.leftGameOverCoins = Label("left coins", "", eyes.leftGameOverPanel);
            eyes.rightGameOverCoins = Label("right coins", "", eyes.rightGameOverPanel);
            eyes.leftCountdownText = Label("left retry", "", eyes.leftGameOverPanel);
            eyes.rightCountdownText = Label("right retry", "", eyes.rightGameOverPanel);
        }

        // The kart, its tyres and characters.
        GameObject kart = Make("kart");
        kart.tag = "Player";
        // The kart starts at the origin of z, 0.5 up, in the middle lane.
        kart.transform.position = new Vector3(0, 0.5f, 0);
        Player player = kart.AddComponent<Player>();
        PlayerMovement movement = kart.AddComponent<PlayerMovement>();
        kart.AddComponent<Rigidbody>();
        CapsuleCollider capsule = kart.AddComponent<CapsuleCollider>();
        // The capsule is 0.1 in radius and 1 tall.
        capsule.radius = 0.1f;
        capsule.height = 1;
        kart.AddComponent<Animator>();
        GameObject chorkor = Make("tyre chorkor 1", kart);
        // Only the chorkor tyre gets Player_Tyre_Rotate; the two Bisap Guzzler tyres are bare
        // objects.
        chorkor.AddComponent<Player_Tyre_Rotate>();
        player.wheelSelect = new WheelsSelect
        {
            tyre_chorkor1 = chorkor,
            tyre_bisap_guzzler_black = Make("tyre bisap guzzler black", kart),
            tyre_bisap_guzzler_red = Make("tyre bisap guzzler red", kart)
        };
        player.characterSelect = new CharactersSelect { Bobo_Character = Make("Bobo", kart), Nadia_Character = Make("Nadia", kart), Mascot_Character = Make("Mascot", kart) };
        GameObject effects = Make("kart effects", kart);
        // The effects and sounds are separate components that all sit on the single "kart effects"
        // object.
        player.coinBoom = effects.AddComponent<ParticleSystem>();
        player.playerEffectsAndSounds = new PlayerEffectsAndSounds
        {
            boomCloud = effects.AddComponent<ParticleSystem>(),
            trainSound = effects.AddComponent<AudioSource>(),
            boomCloudSound = effects.AddComponent<AudioSource>(),
            walkingSoundSource = effects.AddComponent<AudioSource>(),
            coinCollectEffect = effects.AddComponent<ParticleSystem>(),
            coinSound = effects.AddComponent<AudioSource>(),
            powerupEffect = effects.AddComponent<ParticleSystem>(),
            powerUpSound = effects.AddComponent<AudioSource>(),
            boostEffect = effects.AddComponent<ParticleSystem>(),
            boostSound = effects.AddComponent<AudioSource>()
        };
        // The box drop prefab gets a Rigidbody; it is stored in playerData below.
        GameObject boxDrop = Engine.Prefab("box drop");
        boxDrop.AddComponent<Rigidbody>();
        player.playerData = new PlayerDataAndPowerUpData
        {
            boxDrop = boxDrop,
            boostBarImage = boostFill,
            boostReadySpriteColor = new Color(1, 0.8f, 0),
            normalBoostColor = new Color(1, 1, 1),
            barrelBoostIncriment = 30
        };
        player.enemyData = new EnemyData();
        player.powerUpSlotManager = new PowerUpSlotManager
        {
            powerUpBisapEffect = effects.AddComponent<ParticleSystem>(),
            powerUpBisapSound = effects.AddComponent<AudioSource>(),
            inGameUI = inGameUI.transform,
            powerUpSlot = slots,
            powerUpIcons = new System.Collections.Generic.List<GameObject> { PrefabButton("drop box", "dropBox").gameObject, PrefabButton("bisap boost", "bisapBoost").gameObject },
            availableSlots = 2
        };
        player.uiManager = ui;
        player.endScoreText = finalScore;
        player.endHighscoreText = finalHighScore;
        player.endCoinsText = finalCoins;
        player.VRMode = vr;
        movement.scoreBoardUI = score;
        // The kart starts with touch controls; the home screen's tilt and touch buttons target
        // controlsOption.
        movement.characterControls = PlayerMovement.Controls.TouchControls;

        // The cameras.
        GameObject mainCamera = Make("main camera");
        mainCamera.tag = "MainCamera";
        // The main camera sits 2 up and 4 behind the kart; the start camera sits higher and
        // further back, at (0, 3, -6).
        mainCamera.transform.position = new Vector3(0, 2, -4);
        player.mainCamera = mainCamera.AddComponent<Camera>();
        CameraFollowPlayer follow = mainCamera.AddComponent<CameraFollowPlayer>();
        follow.playerPosition = kart.transform;
        GameObject startCamera = Make("start camera");
        startCamera.transform.position = new Vector3(0, 3, -6);
        player.startCamera = startCamera.AddComponent<Camera>();
        Animator startCameraAnimator = startCamera.AddComponent<Animator>();

        GameControls controls = Make<GameControls>("game controls");
        controls.quitDialog = quit;
        controls.pauseScreenPanel = pause;
        controls.pauseSound = controls.gameObject.AddComponent<AudioSource>();

        // The home screen is built only when not in VR, so the VR scene has no start menu, play
        // button or home button.
        if (vr) VRController(hud);
        else Home(hud, inGameUI, startCamera, startCameraAnimator, mainCamera, follow);
        // The road: pools, spawner, remover and the wall behind the kart.
        roadObjectPool roadPool = Make<roadObjectPool>("road pool");
        ObjectPool stallPool = Make<ObjectPool>("stall pool");
        ObjectPool coinsPool = Make<ObjectPool>("coin pool");
        ObjectPool barrelPool = Make<ObjectPool>("barrel pool");
        ObstaclePool obstaclePool = Make<ObstaclePool>("obstacle pool");
        player.coinsPool = coinsPool;
        player.obstaclePool = obstaclePool;
        GameObject grounds = Make("grounds");

        // The spawner starts 65 ahead of the kart and follows it; the remover below starts 15
        // behind, at z -15.
        GameObject spawnerObject = Box("road spawner", null, 0, 0, 65, new Vector3(2, 0.2f, 0.2f));
        spawnerObject.AddComponent<FollowPlayer>().playerPosition = kart.transform;
        EndlessRoadSpawner spawner = spawnerObject.AddComponent<EndlessRoadSpawner>();
        ObstacleSpawner obstacleSpawner = Make<ObstacleSpawner>("obstacle spawner");
        GameObject obstacleSet = Engine.Prefab("obstacle set");
        obstacleSet.tag = "box_obstacle_set";
        BoxCollider setBox = obstacleSet.AddComponent<BoxCollider>();
        setBox.size = new Vector3(1.2f, 1, 20);
        setBox.isTrigger = true;
        // The set's two boxes are at (-0.35, -4) and (0.35, 4), one per side lane, so the middle
        // lane stays open.
        obstacleSet.AddComponent<enableObstacleSetChildren>().obstacleSetChildren = new[] { BoxObstacle(obstacleSet, -0.35f, -4), BoxObstacle(obstacleSet, 0.35f, 4) };
        obstacleSpawner.endlessRoadSpawner = spawner;
        obstacleSpawner.urbanPools = new UrbanPools { obstacleBox = new[] { obstacleSet }, obstaclePool = obstaclePool };

        GameObject community = PooledRoad("community road", "community");
        GameObject bridge = Make("bridge", community);
        // The bridge and its base are both children of the community road, so the shifter's bridge
        // comes with each copy of that road.
        Make("bridge base", community).AddComponent<bridgeRoadShifter>().bridgePosition = bridge.transform;
        GameObject rail = Road(Engine.Prefab("rail"), "rail");
        // The rail tile gets four middle-lane coins, at local z -6, -2, 2 and 6.
        for (int z = -6; z <= 6; z += 4) Coin(rail, 0, z);
        GameObject interim = Road(Engine.Prefab("interim road"), "interim");
        interim.AddComponent<interimScript>().originals = new[] { Make("street lamp", interim) };
        spawner.probabilityControls = new Probabilities();
        spawner.obstacleSpawner = obstacleSpawner;
        spawner.groundsHolder = grounds.transform;
        spawner.intRangeList = new System.Collections.Generic.List<IntRandom> { new IntRandom(0, 2), new IntRandom(1, 3) };
        spawner.roadPool = roadPool;
        // All three road prefabs are pooled roads with fall boxes on their edges; the community
        // road is the one that carries the bridge.
        spawner.roadPrefabs = new[] { PooledRoad("urban road", "urban"), PooledRoad("industrial road", "industrial"), community };
        spawner.starterRoad = Road(Engine.Prefab("starter road"), "start_road");
        spawner.interimObjects = new[] { interim };
        spawner.eachPoolSize = 10;
        spawner.numberOfStarterRoads = 8;
        spawner.numberOfPooledRailRoad = 12;
        spawner.railroadPrefabs = new[] { rail };
        spawner.railRoadWithCarsPrefabs = new[] { RailWithCar(Engine.Prefab("rail with car")) };
        spawner.stallPool = stallPool;
        spawner.stallsPrefabs = new[] { Box("stall", Engine.Prefab("stall"), 0, 0, 0, new Vector3(0.5f, 1, 0.5f), "roadside") };
        spawner.numberOfPooledStalls = 5;
        spawner.coinsPool = coinsPool;
        spawner.coins = Thing("coin", Engine.Prefab("coin"), 0, 0, "coins");
        spawner.pooledCoinsAmount = 10;
        spawner.powerUpPools = new System.Collections.Generic.List<ObjectPool> { barrelPool };
        spawner.powerUpsList = new System.Collections.Generic.List<GameObject> { Thing("oil barrel", Engine.Prefab("oil barrel"), 0, 0, "oilbarrel") };
        spawner.pooledBarrelAmount = new System.Collections.Generic.List<int> { 5 };

        GameObject remover = Box("road remover", null, 0, 0, -15, new Vector3(2, 0.2f, 0.2f));
        remover.AddComponent<FollowPlayer>().playerPosition = kart.transform;
        endlessRoadRemover roadRemover = remover.AddComponent<endlessRoadRemover>();
        roadRemover.roadObjectPool = roadPool;
        roadRemover.obstaclePool = obstaclePool;
        endlessAssetRemover assetRemover = remover.AddComponent<endlessAssetRemover>();
        assetRemover.roadSideStallObjectPool = stallPool;
        assetRemover.coinsPool = coinsPool;
        assetRemover.barrelPool = barrelPool;
        assetRemover.boxObstaclePool = obstaclePool;

        // The wall is 0.7 wide and 30 deep, centred at z 10, so it starts out covering x -0.35 to
        // 0.35 and z -5 to 25.
        GameObject wall = Box("wall", null, 0, 0.5f, 10, new Vector3(0.7f, 2, 30));
        wall.AddComponent<FollowPlayer>().playerPosition = kart.transform;
        wall.AddComponent<fallBehindWall>();

        // The first tiles: pick-ups in the middle lane, hazards in the side lanes (x = -0.35, 0.35).
        GameObject[] first = new GameObject[5];
        // Tile i sits at z -10 + 20 * i, so its 20-deep box spans 20 * i - 20 to 20 * i. Tile 0
        // covers -20 to 0, tile 1 covers 0 to 20, and so on, with tile 3 (30 to 50) as the rail
        // crossing.
        for (int i = 0; i < first.Length; i++)
        {
            first[i] = i == 3 ? RailWithCar(Make("rail crossing", grounds)) : Road(Make("road", grounds), "road");
            first[i].transform.localPosition = new Vector3(0, 0, -10 + 20 * i);
        }
        // b is the tile just ahead of the kart (z 0 to 20) and c the one after (z 20 to 40);
        // positions on them are local, so b's z -7 is world z 3.
        GameObject b = first[1], c = first[2];
        // Three coins sit at local z -7, -6 and -5, then sobolo at -3, -1 and 1, all in the middle
        // lane.
        for (int z = -7; z <= -5; z++) Coin(b, 0, z);
        for (int z = -3; z <= 1; z += 2) Thing("sobolo", b, 0, z, "sobolo");
        GameObject pickUp = Thing("powerup", b, 0, 4, "powerup");
        powerUpScript models = pickUp.AddComponent<powerUpScript>();
        models.powerUpObjects = new[] { Make("bisap model", pickUp, false), Make("box model", pickUp, false) };
        models.currentPowerUp = models.powerUpObjects[0];
        Thing("box attack", b, 0, 7, "powerup_box_attack");
        // The box obstacle and slowdown are in the left lane and the barrier and pit in the right,
        // so the middle lane has only pick-ups.
        BoxObstacle(b, -0.35f, -4);
        obstacleLogic barrier = Thing("barrier", b, 0.35f, -1).AddComponent<obstacleLogic>();
        barrier.currentObstacle = obstacleLogic.obstacleCases.obstacleBarrier;
        barrier.obstacleBox = new ObstacleBox();
        barrier.barrierObstacle = new BarrierObstacle();
        Thing("slowdown", b, -0.35f, 3).AddComponent<Powerdown>();
        Thing("pit", b, 0.35f, 6).AddComponent<killPlayerOnFall>();
        Thing("fall box", c, -0.35f, -6).AddComponent<fallBox>();
        GameObject oncoming = Thing("oncoming car", c, 0.35f, 4);
        // Turning the car 180 degrees about y makes it face -z, toward the kart.
        oncoming.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        oncoming.AddComponent<moveTowardsPlayer>();
        oncoming.AddComponent<crashLogic>();
        GameObject goat = Make("goat", c);
        // The goat starts at x 1, beyond the tile's edge at 0.6, so it begins off the road.
        goat.transform.localPosition = new Vector3(1, 0.5f, -2);
        goat.AddComponent<playCrossingObjectAnimation>().crossing_object_animator = goat.AddComponent<Animator>();
        // A coin and two oil barrels line up in the middle lane at local z 7, 7.5 and 8 of tile c.
        Coin(c, 0, 7);
        Thing("oil barrel", c, 0, 7.5f, "oilbarrel");
        Thing("oil barrel", c, 0, 8, "oilbarrel");

        // The rival, waiting ahead.
        GameObject rivalObject = Box("rival", null, 0, 0.5f, 36, new Vector3(0.2f, 1, 0.4f), "AI_Player", false);
        rivalObject.AddComponent<Animator>();
        rivalObject.AddComponent<Rigidbody>();
        AI_Player rival = rivalObject.AddComponent<AI_Player>();
        rival.tyre = Make("rival tyre", rivalObject);
        GameObject chat = Make("rival chat canvas", rivalObject, false);
        rival.aiui = new AI_Ui { UICanvas = chat, chatBoxText = Label("rival chat", "", chat) };
        rival.aiPersonality = new AI_Personality();
        rival.aI_Player_Data = new AI_Player_Data();
        rival.coinEffect = Make("rival coin effect", rivalObject);
        rival.coinSound = rivalObject.AddComponent<AudioSource>();
        rival.powerUpBarrelEffect = Make("rival barrel effect", rivalObject);
        rival.powerUpBarrelSound = rivalObject.AddComponent<AudioSource>();
        rival.powerUpBarrelsPool = barrelPool;
        // The vehicle pool is created with no fields set.
        Make<VehicleObjectPool>("vehicle pool");
        // The scenery goes on tile 0, the tile behind the kart.
        Scenery(kart, first[0]);
    }

    /// <summary>The home screen: its menu, high score and controls.</summary>
    static void Home(GameObject hud, GameObject inGameUI, GameObject startCamera, Animator startCameraAnimator, GameObject mainCamera, CameraFollowPlayer follow)
    {
        MainMenuButtons menu = Make<MainMenuButtons>("menu");
        // The home button is a child of the in-game UI, so it is hidden while that UI is inactive.
        Button("home", menu, "openHomeScreen", inGameUI);
        GameObject startMenu = Make("start menu", hud);
        menu.startMenu = startMenu;
        menu.startMenuAnimator = startMenu.AddComponent<Animator>();
        menu.startMenuCameraAnimator = startCameraAnimator;
        menu.startGameCamera = startCamera;
        menu.mainCamera = mainCamera;
        menu.cameraScript = follow;
        menu.InGameUI = inGameUI;
        menu.characterMenu = Make("character menu", hud, false);
        menu.wheelMenu = Make("wheel menu", hud, false);
        menu.highscoreText = Label("highscore", "", startMenu);
        // The unlock VR label is text only; the VR button is stored separately in menu.VRmode.
        menu.unlockVR = Label("unlock VR", "score over 25000 to unlock VR", startMenu);
        Button("play", menu, "startGameAnimation", startMenu);
        Button("shop", menu, "openCharacterShopScreen", startMenu);
        menu.VRmode = Button("VR", menu, "startVRMode", startMenu);
        Button("leaderboards", menu, "leaderBoards", startMenu);
        GameObject controlsPanel = Make("controls", startMenu, false);
        // StartMenuOptions and controlsOption both hold the same controls panel, which starts
        // inactive.
        startMenu.AddComponent<StartMenuOptions>().chooseControlsPanel = controlsPanel;
        controlsOption option = controlsPanel.AddComponent<controlsOption>();
        option.chooseControlsPanel = controlsPanel;
        option.backgroundMusic = Make<AudioSource>("music");
        Button("tilt", option, "TiltControls", controlsPanel);
        Button("touch", option, "TouchControls", controlsPanel);
    }

    /// <summary>The VR race's countdown and start cameras.</summary>
    static void VRController(GameObject hud)
    {
        // Each VR part comes in a left and a right copy: countdown labels, start cameras and their
        // animators.
        VR_Controller controller = Make<VR_Controller>("VR controller");
        controller.VRpanel = Make("VR panel", hud);
        controller.leftTimeOutCounter = Label("left countdown", "", controller.VRpanel);
        controller.rightTimeOutCounter = Label("right countdown", "", controller.VRpanel);
        controller.leftStartCamera = Make("left start camera");
        controller.leftStartCamera.AddComponent<Camera>();
        controller.leftStartCameraAnimator = controller.leftStartCamera.AddComponent<Animator>();
        controller.rightStartCamera = Make("right start camera");
        controller.rightStartCamera.AddComponent<Camera>();
        controller.rightStartCameraAnimator = controller.rightStartCamera.AddComponent<Animator>();
    }

    /// <summary>The scenery beside the first tile.</summary>
    static void Scenery(GameObject kart, GameObject tile)
    {
        // The windmill's RotationAmount is 45 about z only.
        Make("windmill", tile).AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 0, 45);
        Make("fan", tile).AddComponent<spinObject>();
        GameObject billboard = Make("billboard", tile);
        billboard.transform.localPosition = new Vector3(-2, 1, 5);
        billboard.AddComponent<LookAtBehaviour>().Target = kart.transform;
        GameObject sign = Make("sign", tile);
        sign.transform.localPosition = new Vector3(2, 1, 5);
        sign.AddComponent<LookAtCameraBehaviour>();
        MoveTexture surface = Make<MoveTexture>("road surface", tile);
        surface.material = Asset<Material>("road");
        surface.movingDirection = MoveTexture.MoveDirection.v;
        GameObject lines = Make("road lines", tile);
        // The road lines get a Renderer holding a single material and a ScrollBehaviour.
        lines.AddComponent<Renderer>().materials = new[] { Asset<Material>("road lines") };
        lines.AddComponent<ScrollBehaviour>();
    }

    // ---- scene 2: the character and wheel shop ----

    static GameObject MenuPrefab(string name)
    {
        GameObject prefab = Engine.Prefab(name);
        // Each menu prefab gets an Animator; locked and unlocked versions are separate prefabs.
        prefab.AddComponent<Animator>();
        return prefab;
    }

    /// <summary>The selected marker, a child of the select button, so that it hides with it.</summary>
    static Button Marker(string name, GameObject selectButton)
    {
        // The marker is a child of the select button, carries the text "selected" and is not
        // interactable, so show prints it as a label but it is never clickable.
        Button marker = Label(name, "selected", selectButton).gameObject.AddComponent<Button>();
        marker.interactable = false;
        return marker;
    }

    static void Characters()
    {
        // The game data object is made here but not referenced again in this scene.
        Make<GameData>("game data");
        GameObject shop = Make("shop");
        Character_select_menu menu = shop.AddComponent<Character_select_menu>();
        menu.characterCamera = Make<Camera>("character camera");
        menu.wheelCamera = Make<Camera>("wheel camera");
        menu.characterCanvas = Make<Canvas>("character canvas");
        menu.wheelCanvas = Make<Canvas>("wheel canvas");
        GameObject characters = menu.characterCanvas.gameObject, wheels = menu.wheelCanvas.gameObject;
        menu.currentCashText = Label("cash", "", shop);

        menu.characterName = Label("character name", "", characters);
        menu.characterDescription = Label("character bio", "", characters);
        menu.selectCharacterButton = Button("select character", menu, "attemptSelectCharacter", characters);
        // The select text sits on the same object as its button.
        menu.selectCharacterText = menu.selectCharacterButton.gameObject.AddComponent<Text>();
        menu.selectCharacterText.text = "select";
        menu.purchaseCharacterButton = Button("buy character", menu, "attemptPurchaseCharacter", characters);
        menu.purchaseCharacterText = menu.purchaseCharacterButton.gameObject.AddComponent<Text>();
        menu.selectedCharacterButton = Marker("selected character", menu.selectCharacterButton.gameObject);
        Button("previous character", menu, "choosePreviousCharacter", characters);
        Button("next character", menu, "chooseNextCharacter", characters);
        Button("wheels", menu, "showWheelsSelectMenu", characters);
        Button("home", menu, "goToHome", characters);

        menu.wheelName = Label("wheel name", "", wheels);
        menu.wheelDescription = Label("wheel stats", "", wheels);
        Button selectWheel = Button("select wheel", menu, "attemptSelectWheel", wheels);
        // The wheel select button is stored as its GameObject, unlike the character select button,
        // which is stored as the Button.
        menu.selectWheelButton = selectWheel.gameObject;
        menu.selectWheelText = menu.selectWheelButton.AddComponent<Text>();
        menu.selectWheelText.text = "select";
        menu.purchaseWheelButton = Button("buy wheel", menu, "attemptPurchaseWheel", wheels);
        menu.purchaseWheelText = menu.purchaseWheelButton.gameObject.AddComponent<Text>();
        menu.selectedWheelButton = Marker("selected wheel", menu.selectWheelButton);
        Button("previous wheel", menu, "choosePreviousWheel", wheels);
        Button("next wheel", menu, "chooseNextWheel", wheels);
        Button("characters", menu, "showCharacterSelectMenu", wheels);
        Button("home", menu, "goToHome", wheels);

        GameObject effects = Make("shop effects", shop);
        menu.unlockPLayerEffect = effects.AddComponent<ParticleSystem>();
        menu.unlockPlayerSounds = effects.AddComponent<AudioSource>();
        menu.selectSound = effects.AddComponent<AudioSource>();
        menu.unlockWheelEffect = effects.AddComponent<ParticleSystem>();
        menu.unlockWheelSounds = effects.AddComponent<AudioSource>();

        // The first of each is unlocked from the start, the second costs what a short race pays,
        // the third more.
        string[] names = { "Bobo", "Nadia", "Mascot" };
        string[] bios = { "Bobo drives the chorkor roads every day.", "Nadia never brakes.", "The mascot: the crowd's own racer." };
        string[] wheelNames = { "chorkor 1", "Bisap Guzzler (black)", "Bisap Guzzler (red)" };
        string[] stats = { "grip 2, speed 2", "grip 3, speed 3", "grip 4, speed 4" };
        // Costs are 0, 10 and 5000; the first is also the only one marked unlocked, by i == 0.
        int[] costs = { 0, 10, 5000 };
        menu.addCharacters = new AddCharacters();
        menu.addWheels = new AddWheels();
        // Each pass appends one entry to every list, so after the loop index i in each list refers
        // to the same character or wheel.
        for (int i = 0; i < 3; i++)
        {
            menu.addCharacters.character_name.Add(names[i]);
            menu.addCharacters.characterBio.Add(bios[i]);
            menu.addCharacters.unlocked.Add(i == 0);
            menu.addCharacters.cost.Add(costs[i]);
            menu.addCharacters.characterMenuPrefab.Add(MenuPrefab(names[i]));
            menu.addCharacters.characterLockedMenuPrefab.Add(MenuPrefab(names[i] + " (locked)"));
            menu.addCharacters.entranceSounds.Add(Asset<AudioClip>(names[i] + " entrance"));
            menu.addWheels.wheelName.Add(wheelNames[i]);
            menu.addWheels.wheelStats.Add(stats[i]);
            menu.addWheels.unlocked.Add(i == 0);
            menu.addWheels.cost.Add(costs[i]);
            menu.addWheels.wheelMenuPrefab.Add(MenuPrefab(wheelNames[i]));
            menu.addWheels.wheelLockedMenuPrefab.Add(MenuPrefab(wheelNames[i] + " (locked)"));
            menu.addWheels.entranceSounds.Add(Asset<AudioClip>(wheelNames[i] + " entrance"));
        }
    }
}
