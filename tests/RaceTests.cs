/*
 * Drives whole races through Play's typed commands and checks the kart's speed and scoring, camera
 * and road placement, pickups, power-up buttons, boosting, the train ride, road tiling and the
 * rival. Each test restarts the host through Play.Game or Play.Seeded, advances time with wait
 * commands, and then reads live objects through static singletons such as Player.player and
 * PlayerMovement.playerMovement or through FindObjectsOfType. The waits are set against the run
 * each start produces, so moving a seed or a wait can shift which event a check lands on. Several
 * tests finish by requiring Engine.exceptions to stay zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// A property rather than a cached field, so every use reads Player.player again after each
    /// restart.
    /// </summary>
    static Transform Kart { get { return Player.player.transform; } }

    [Theory]
    [InlineData("touch", "hold 0")]
    [InlineData("tilt", "tilt -0.5")]
    public void KartSpeedsUpCountsAndSteersDampedPastAQuarter(string controls, string steer)
    {
        // The control scheme is picked on the home screen before play, and the steer command
        // matches it: a hold at x 0 for touch, a tilt of -0.5 for tilt.
        Play.Game("click " + controls, "click play", "wait 4");
        PlayerMovement movement = PlayerMovement.playerMovement;
        Assert.InRange(movement.playerForwardSpeed, 3.85f, 4.8f);
        Assert.True(movement.pointScored > 0);
        Assert.Equal(movement.pointScored.ToString(), movement.scoreBoardUI.text);
        // Precision 3 compares to three decimal places: the camera stays 4 units behind the kart
        // in z and the road spawner 65 units ahead of it.
        Assert.Equal(Kart.position.z - 4, Object.FindObjectsOfType<CameraFollowPlayer>()[0].transform.position.z, 3);
        Assert.Equal(Kart.position.z + 65, Object.FindObjectsOfType<EndlessRoadSpawner>()[0].transform.position.z, 3);

        Play.Do(steer, "wait 0.2");
        float x = Kart.position.x;
        Assert.InRange(x, -0.3f, -0.25f);
        Play.Do("wait 0.1");
        // After 0.2 s of steering the kart is 0.25 to 0.3 left of centre, and over the next 0.1 s
        // it drifts left by only 0.005 to 0.04 more.
        Assert.InRange(x - Kart.position.x, 0.005f, 0.04f);
    }

    [Fact]
    public void PickUpsCountCoinsRaiseTheBoostAndFillTheSlot()
    {
        // At 1.6 s three coins have been collected and the coin sound is still playing; by 3.2 s
        // the boost reads 95 on both the player and the slider.
        Play.Game("click play", "wait 1.6");
        Player player = Player.player;
        Assert.Equal("3", player.uiManager.coinText.text);
        Assert.True(player.playerEffectsAndSounds.coinSound.isPlaying);
        Play.Do("wait 1.6");
        Assert.Equal(95, player.currentBoostAmount);
        Assert.Equal(95, player.uiManager.powerUpSlider.value);
        Play.Do("wait 0.8");
        // One button appears by 4 s, and by 4.8 s that single button is the drop box.
        Assert.Single(Object.FindObjectsOfType<powerupButtons>());
        Play.Do("wait 0.8");
        Assert.Equal("drop box", Play.One<powerupButtons>().name);
    }

    [Fact]
    public void PowerUpButtonsBoostOrThrowABoxAndClearTheSlot()
    {
        // Seed 3 instead of Game's seed 1 gives a different run; the scene load and the 0.04 s
        // wait repeat what Game does.
        Play.Seeded(3);
        Application.LoadLevel(1);
        Play.Do("wait 0.04", "click play", "wait 4.1", "click bisap boost");
        Player player = Player.player;
        Assert.Equal(115, player.currentBoostAmount);
        Assert.Equal(player.playerData.boostReadySpriteColor, player.playerData.boostBarImage.color);
        Assert.Empty(Object.FindObjectsOfType<powerupButtons>());
        Play.Do("wait 0.8");
        Assert.True(player.powerUpSlotManager.powerUpSlot[1].activeSelf);
        Play.Do("click drop box");
        // A box drop body with upward velocity shows the box was thrown, not just spawned.
        Assert.Contains(Object.FindObjectsOfType<Rigidbody>(), body => body.name == "box drop" && body.velocity.y > 0);
        Assert.False(player.powerUpSlotManager.powerUpSlot[1].activeSelf);
        Assert.Empty(Object.FindObjectsOfType<powerupButtons>());
    }

    [Fact]
    public void DoubleTapBoostsPastTheCapWhileTheBarDrainsThenFades()
    {
        // The boost starts at 3.2 s; the bar shows the ready colour at first and the normal boost
        // colour 1.5 s later.
        Play.Game("click play", "wait 3.2", "touch Began 540 960 2", "wait 0.1");
        Player player = Player.player;
        Assert.True(player.isBoosting);
        Assert.Equal(player.playerData.boostReadySpriteColor, player.playerData.boostBarImage.color);
        Play.Do("wait 1.5");
        Assert.True(PlayerMovement.playerMovement.playerForwardSpeed > 5);
        Assert.Equal(player.playerData.normalBoostColor, player.playerData.boostBarImage.color);
        // Precision 1 only requires the canvas to be about fully visible while boosting.
        Assert.Equal(1, player.uiManager.powerUpSliderCanvas.alpha, 1);
        Play.Do("wait 19");
        Assert.False(player.isBoosting);
        Assert.Equal(0, player.uiManager.powerUpSliderCanvas.alpha);
    }

    [Fact]
    public void BoardingPassRidesTheTrainWhichCountsCoinsUntilTheStop()
    {
        // At 10.6 s the kart is riding at speed 10 and coins keep rising; by 12.6 s it has left
        // the vehicle with z between 62 and 66.
        Play.Game("click play", "wait 10.6");
        Player player = Player.player;
        Assert.True(player.inVehicle);
        Assert.Equal(10, PlayerMovement.playerMovement.playerForwardSpeed);
        int coins = player.playerData.coinsAmount;
        Play.Do("wait 0.6");
        Assert.True(player.playerData.coinsAmount > coins);
        Play.Do("wait 1.4");
        Assert.False(player.inVehicle);
        Assert.True(Player.currentVehicle == null);
        Assert.InRange(Kart.position.z, 62, 66);
        Assert.Equal(0, Engine.exceptions);

        // After the ride a boost climbs only to the kart's own boost cap, not the train's speed.
        Play.Do("wait 1.5", "touch Began 540 960 2", "wait 3");
        Assert.True(player.isBoosting);
        Assert.InRange(PlayerMovement.playerMovement.playerForwardSpeed, 5.5f, 6.1f);
    }

    /// <summary>The tags of the active tiles laid past the scene's first ones.</summary>
    static string[] ActiveRoadTags()
    {
        // Only tiles past z 80 are kept, and only those whose tag is one of the road tile tags.
        return Object.FindObjectsOfType<BoxCollider>().Where(b => b.transform.position.z > 80).Select(b => b.tag)
            .Where(t => new[] { "start_road", "urban", "industrial", "community", "rail", "railwithcar", "interim" }.Contains(t)).ToArray();
    }

    [Fact]
    public void RoadLaysStarterTilesBeforeTheRaceThenPooledTilesWithObstacleSets()
    {
        // Twenty seconds on the home screen without play still lays tiles, all of them starter
        // tiles.
        Play.Game("wait 20");
        Assert.All(ActiveRoadTags(), t => Assert.Equal("start_road", t));
        Assert.NotEmpty(ActiveRoadTags());
        Play.Do("click play", "wait 40");
        string[] tags = ActiveRoadTags();
        Assert.DoesNotContain("start_road", tags);
        Assert.Contains(tags, t => t == "urban" || t == "industrial" || t == "community");
        Vector3[] urban = Object.FindObjectsOfType<BoxCollider>().Where(b => b.tag == "urban").Select(b => b.transform.position).ToArray();
        Vector3[] sets = Object.FindObjectsOfType<BoxCollider>().Where(b => b.tag == "box_obstacle_set").Select(b => b.transform.position).ToArray();
        // Each urban tile shares its exact position with some obstacle set, so each one carries a
        // set.
        Assert.All(urban, p => Assert.Contains(p, sets));
        Assert.Equal(0, Engine.exceptions);

        // With every obstacle set in use, urban tiles are still laid, without sets.
        while (Player.player.obstaclePool.GetBoxObstacleObject() != null) { }
        Play.Do("wait 20");
        Assert.Equal(0, Engine.exceptions);
    }

    [Fact]
    public void RivalTauntsWaitsThenRunsKeepsToItsLaneAndCollects()
    {
        Play.Game("wait 0.1");
        AI_Player rival = Play.One<AI_Player>();
        Assert.True(rival.aiui.UICanvas.activeSelf);
        Assert.Contains(rival.aiui.chatBoxText.text, rival.aiPersonality.beatMeComments);
        // The rival is moved to x 0.3; over 6 s it drifts back to 0.1 to 0.25 without having
        // started to run.
        rival.transform.position = new Vector3(0.3f, 0.5f, 36);
        Play.Do("click play", "wait 6");
        Assert.False(rival.enemyRunning);
        Assert.InRange(rival.transform.position.x, 0.1f, 0.25f);
        Play.Do("wait 3.5");
        // By 9.5 s after play it runs, plays runInSequence, is faster than 1 and holds a boost of
        // 25.
        Assert.True(rival.enemyRunning);
        Assert.Equal("runInSequence", rival.AI_animator.state);
        Assert.True(rival.forwardSpeed > 1);
        Assert.Equal(25, rival.currentBoostAmount);
        Assert.Equal(0, Engine.exceptions);
    }
}
