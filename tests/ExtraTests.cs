/*
 * Drives the game with Play's scripted steps (waits, clicks, tilts) and checks the state that
 * results: the VR race's start and retry countdowns, the Android calls and store link printed by
 * share and rate, a save-and-load round trip through a .sav file, moving scenery, and the object
 * pools. Android and link effects are checked through console text, which one test captures by
 * swapping Console.Out.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExtraTests
{
    [Fact]
    public void VRRaceCountsDownRacesWithTiltAndRetriesAfterItsOwnCountdown()
    {
        // A stored highscore of 30000 is above 25000, the most that still leaves the VR button
        // locked in HomeTests, so "click VR" can open the vr_mode scene.
        Play.Begin();
        PlayerPrefs.SetInt("highscore", 30000);
        Application.LoadLevel(1);
        Play.Do("wait 0.1", "click VR", "wait 0.1");
        Assert.Equal("vr_mode", Application.loadedLevelName);
        VR_Controller vr = Play.One<VR_Controller>();
        // The start counter reads 9 after the first waits and 1 eight seconds later, so it drops
        // by one each second, and the race runs only after one more second.
        Assert.Equal("RACE STARTS IN 9", vr.rightTimeOutCounter.text);
        Play.Do("wait 8");
        Assert.Equal("RACE STARTS IN 1", vr.leftTimeOutCounter.text);
        Assert.False(GameControls.gameControls.gameRunning);
        Play.Do("wait 1");
        Assert.True(GameControls.gameControls.gameRunning);
        Assert.False(vr.VRpanel.activeSelf);
        Assert.True(Player.player.VRMode);
        Assert.Equal(PlayerMovement.Controls.Accelerometer, PlayerMovement.playerMovement.characterControls);

        // Tilting hard one way for 1.5 s and then levelling must end the race; the left and right
        // copies of each game-over element are both checked.
        Play.Do("tilt -1", "wait 1.5", "tilt 0", "wait 1");
        VRUI eyes = Player.player.uiManager.vRUi;
        Assert.True(eyes.leftGameOverPanel.activeSelf && eyes.rightGameOverPanel.activeSelf);
        // The shown highscore is still the preset 30000, so this run's score did not replace it.
        Assert.Equal("HIGHSCORE: 30000", eyes.rightGameOverHighscore.text);
        Assert.StartsWith("SCORE: ", eyes.leftGameOverScore.text);
        Assert.Equal("COINS: 0", eyes.leftGameOverCoins.text);
        // The retry counter keeps the same 9-to-1 timing, and 1.1 s after it reads 1 the VR
        // scene's start counter is back at 9.
        Assert.Equal("RETRY 9", eyes.rightCountdownText.text);
        Play.Do("wait 8");
        Assert.Equal("RETRY 1", eyes.leftCountdownText.text);
        Play.Do("wait 1.1");
        Assert.Equal("RACE STARTS IN 9", Play.One<VR_Controller>().leftTimeOutCounter.text);
        Assert.Equal(0, Engine.exceptions);
    }

    [Fact]
    public void ShareStartsTheSendIntentAndRateOpensTheStore()
    {
        Play.Game("click play");
        Play.Do(Play.IntoTheBarrier);
        Assert.True(Player.player.uiManager.gameOverScreen.GetComponent<CanvasGroup>().alpha > 0.5f);
        // Console output goes to a StringWriter around the two clicks so the printed lines can be
        // searched, and is put back before the asserts.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Play.Do("click share", "click rate");
        Console.SetOut(console);
        string printed = output.ToString();
        // ACTION_SEND matches what the stub's GetStatic<string> gives for a field, its own name;
        // the activity's name is the class plus ".currentActivity" from GetStatic, and the intent
        // prints as its class name through ToString.
        Assert.Contains("android: android.content.Intent.setAction(ACTION_SEND)", printed);
        // Only the start of the shared text is pinned, so the rest of the message may change
        // without failing this test.
        Assert.Contains("android: android.content.Intent.putExtra(EXTRA_TEXT, I liked this game", printed);
        Assert.Contains("android: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", printed);
        Assert.Contains("open url: " + Play.One<shareSocial>().gameUrl, printed);
    }

    [Fact]
    public void SaveWritesTheGameDataAndLoadReadsItBackUnlessTheFileIsMissing()
    {
        Play.Begin();
        GameData data = new GameObject("saved game").AddComponent<GameData>();
        // Save writes test_game.sav into the working directory as JSON text, which the assert
        // searches for the highScore field.
        data.saveGameName = "test_game";
        data.highScore = 1234;
        data.economicData = new EconomicData { coinAmount = 7 };
        SaveLoad.Save(data);
        Assert.Contains("\"highScore\":1234", File.ReadAllText("test_game.sav"));
        // Zeroing the loaded copy first makes the later 1234 prove that Load read the file.
        SaveLoad.loadedGamedata.highScore = 0;
        SaveLoad.Load("test_game");
        // The file is removed before the asserts so a failing assert cannot leave it behind; the
        // second Load then finds no file and must leave the loaded data as it was.
        File.Delete("test_game.sav");
        Assert.Equal(1234, SaveLoad.loadedGamedata.highScore);
        Assert.Equal(7, SaveLoad.loadedGamedata.economicData.coinAmount);
        SaveLoad.Load("test_game");
        Assert.Equal(1234, SaveLoad.loadedGamedata.highScore);
    }

    [Fact]
    public void SceneryTurnsScrollsAndCyclesItsModels()
    {
        Play.Game("wait 0.5");
        powerUpScript pickUp = Play.One<powerUpScript>();
        // One more second later the pick-up shows a different model and the first one is hidden.
        GameObject first = pickUp.currentPowerUp;
        Assert.True(first.activeSelf);
        Play.Do("wait 1");
        Assert.NotSame(first, pickUp.currentPowerUp);
        Assert.False(first.activeSelf);
        Assert.True(pickUp.currentPowerUp.activeSelf);

        // A rotation's w is ±1 only when there is no turn, so |w| differing from 1 at three places
        // means each spinner has turned; a 90-degree turn, for example, gives w of about 0.707.
        Assert.NotEqual(1f, Math.Abs(Play.One<RotateBehaviour>().transform.rotation.w), 3);
        Assert.NotEqual(1f, Math.Abs(Play.One<spinObject>().transform.rotation.w), 3);
        Assert.NotEqual(1f, Math.Abs(UnityEngine.Object.FindObjectsOfType<rotateObject>()[0].transform.rotation.w), 3);
        Transform billboard = Play.One<LookAtBehaviour>().transform;
        Vector3 towards = Player.player.transform.position - billboard.position;
        Vector3 facing = billboard.rotation * new Vector3(0, 0, 1);
        // A zero cross product means the billboard's forward axis lies on the line to the player;
        // it does not tell facing towards from facing away.
        Assert.Equal(0, Vector3.Cross(facing, towards).magnitude, 3);
        Transform sign = Play.One<LookAtCameraBehaviour>().transform;
        Vector3 toCamera = Camera.main.transform.position - sign.position;
        Vector3 signFacing = sign.rotation * new Vector3(0, 0, 1);
        // The sign's forward axis has no vertical part and lines up with the flattened direction
        // to the camera, so it turns about the vertical axis only.
        Assert.Equal(0, signFacing.y, 3);
        Assert.Equal(0, Vector3.Cross(signFacing, new Vector3(toCamera.x, 0, toCamera.z)).magnitude, 3);
        // The expected 1.5 equals this test's 0.5 s plus 1 s of waiting; both offsets are compared
        // to one decimal.
        Assert.Equal(1.5f, Play.One<MoveTexture>().material.GetTextureOffset("_MainTex").y, 1);
        Assert.Equal(1.5f, Play.One<ScrollBehaviour>().GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x, 1);
    }

    [Fact]
    public void PoolsHandOutAndTakeBackWhatNoSceneAsksForAndClearWhatTheyHold()
    {
        Play.Game("wait 0.1");
        VehicleObjectPool vehicles = Play.One<VehicleObjectPool>();
        vehicles.PoolSystem(new[] { Engine.Prefab("taxi"), Engine.Prefab("trotro") });
        // Setting environmentIndex to 1 makes GetObject hand out the second prefab, trotro, as the
        // name check shows.
        EndlessRoadSpawner.endlessSpawner.environmentIndex = 1;
        GameObject trotro = vehicles.GetObject();
        Assert.Equal("trotro", trotro.name);
        Assert.True(trotro.activeSelf);
        vehicles.DestroyObjectPool(trotro);
        Assert.False(trotro.activeSelf);
        // A taken-back vehicle is inactive, and it is the same instance that GetObject hands out
        // next.
        Assert.Same(trotro, vehicles.GetObject());
        vehicles.DestroyObjectPool(trotro);

        roadObjectPool roads = Play.One<roadObjectPool>();
        GameObject crossing = roads.GetRailObjectWithCar(0);
        Assert.Equal("railwithcar", crossing.tag);
        roads.DestroyRailRoadWithCarObjectPool(crossing, 0);
        Assert.Same(crossing, roads.GetRailObjectWithCar(0));
        // FindObjectsOfType counts only active scene objects, so turning the interim road on adds
        // its two street lamps to the count.
        Func<int> lamps = () => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == "street lamp");
        int before = lamps();
        GameObject interim = roads.GetInterimRoad(0);
        interim.SetActive(true);
        Assert.Equal(before + 2, lamps());
        roads.DestroyInterimObjectPool(interim);
        Assert.False(interim.activeSelf);

        GameObject road = roads.GetNormalRoadObject();
        ObjectPool coins = Player.player.coinsPool;
        GameObject coin = coins.GetObject();
        coins.DestroyObjectPool(coin);
        ObstaclePool obstacles = Player.player.obstaclePool;
        GameObject set = obstacles.GetBoxObstacleObject();
        obstacles.DestroyBoxObstacleObject(set);
        roads.ClearPool();
        coins.ClearPool();
        obstacles.ClearBoxObstaclePool();
        vehicles.ClearPool();
        // These references are not null themselves: the stub's == treats destroyed objects as
        // null, so this passes only if the clears destroyed them all, including the road that was
        // never given back.
        Assert.True(road == null && coin == null && set == null && trotro == null);
    }
}
