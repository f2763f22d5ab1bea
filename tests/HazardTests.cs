/*
 * Races into each hazard by steering with hold and release steps at set times, then checks speed,
 * the game-over announcement, the kart's collider, the camera and the rivals. Over reads the
 * announcement text, so it is true only once "game over!" is shown.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
    static bool Over { get { return AnnounceText.announceText.announceUIText.text == "game over!"; } }

    [Fact]
    public void BoxObstacleBreaksAndSlowsTheKart()
    {
        Play.Game("click play", "hold 0", "wait 0.1", "release", "wait 2");
        // After the box the kart is below speed 3, no box is left at z 6, and the race goes on.
        Assert.True(PlayerMovement.playerMovement.playerForwardSpeed < 3);
        Assert.DoesNotContain(Object.FindObjectsOfType<obstacleLogic>(), o => o.transform.position.z == 6);
        Assert.False(Over);
    }

    [Fact]
    public void BarrierThrowsTheKartAndEndsTheRace()
    {
        Play.Game("click play", "hold 1080", "wait 0.1", "release", "wait 2.5");
        Assert.True(Over);
        Assert.False(Player.player.followPlayer);
        // The barrier ends the race, stops the follow and leaves the kart moving upwards.
        Assert.True(Player.player.playerRigidbody.velocity.y > 0);
    }

    [Fact]
    public void SlowdownZoneSlowsTheKart()
    {
        Play.Game("click play", "wait 2.6", "hold 0", "wait 0.15", "release", "wait 1.2");
        // The lower bound 5 / 1.4 is about 3.571.
        Assert.InRange(PlayerMovement.playerMovement.playerForwardSpeed, 5 / 1.4f, 3.7f);
        Assert.False(Over);
    }

    [Fact]
    public void CrashingIntoTheOncomingCarStopsTheKartAndEndsTheRaceASecondLater()
    {
        Play.Game("click play", "wait 5", "hold 1080", "wait 0.1", "release", "wait 1.4");
        // Right after the crash the kart is frozen and the game stopped, but the announcement
        // comes only one second later.
        Assert.True(PlayerMovement.playerMovement.frozen);
        Assert.False(GameControls.gameControls.gameRunning);
        Assert.True(Play.One<moveTowardsPlayer>().transform.position.z < 34);
        Assert.False(Over);
        Play.Do("wait 1");
        Assert.True(Over);
    }

    /// <summary>
    /// The hazard string only picks the expectations: the capsule collider is off only for the fall
    /// box, and the camera stops following only for the wall.
    /// </summary>
    [Theory]
    [InlineData("fall box", "wait 5", "hold 0")]
    [InlineData("pit", "wait 2.9", "hold 1080")]
    [InlineData("wall", "wait 0", "hold 0", "wait 1.5")]
    public void FallBoxPitAndTheWallBehindEndTheRace(string hazard, params string[] steer)
    {
        Play.Game("click play");
        Play.Do(steer);
        Play.Do("wait 0.1", "release", "wait 3");
        Assert.True(Over);
        Assert.Equal(0, PlayerMovement.playerMovement.playerForwardSpeed);
        Assert.Equal(hazard != "fall box", Player.player.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(hazard != "wall", CameraFollowPlayer.cameraFollowPlayer.followPlayer);
    }

    [Fact]
    public void DroppingBelowTheRoadEndsTheRaceOnceAndSavesTheCoinsOnce()
    {
        Play.Game("click play", "wait 1.6");
        // fallBehindWall is switched off so that only the drop to y -1.5 can end the race.
        Play.One<fallBehindWall>().gameObject.SetActive(false);
        Transform kart = Player.player.transform;
        kart.position = new Vector3(kart.position.x, -1.5f, kart.position.z);
        Play.Do("wait 2");
        Assert.True(Over);
        // Coins are added to the stored total (PauseTests: 100 + 3 = 103), so a second save would
        // push it past coinsAmount when nothing was stored before.
        Assert.Equal(Player.player.playerData.coinsAmount, PlayerPrefs.GetInt("coins"));
        Assert.True(Player.player.playerData.coinsAmount > 0);
    }

    [Fact]
    public void WallRemovesARivalThatFallsBehindAndPaysTenCoins()
    {
        Play.Game("click play", "wait 11");
        Assert.Empty(Object.FindObjectsOfType<AI_Player>());
        Assert.True(Player.player.coinBoom.isPlaying);
        Assert.True(Player.player.playerData.coinsAmount >= 13);
    }

    [Fact]
    public void CrossingObjectCrossesWhileTheKartIsNear()
    {
        Play.Game("click play", "wait 5");
        Animator goat = Play.One<playCrossingObjectAnimation>().crossing_object_animator;
        Assert.Empty(goat.triggers);
        Play.Do("wait 2.5");
        Assert.Contains("cross", goat.triggers);
    }
}
