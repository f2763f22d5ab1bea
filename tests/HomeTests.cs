/*
 * Covers the home screen: the highscore that unlocks VR, scene changes from its buttons, the
 * choice of controls, and the loop of play, retry, home and characters.
 */
using UnityEngine;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// 25000 leaves VR locked and 25001 unlocks it, so the limit is strictly above 25000; the
    /// unlock hint shows exactly when the button is locked.
    /// </summary>
    [Theory]
    [InlineData(25000, false)]
    [InlineData(25001, true)]
    public void VRUnlocksOnlyAbove25000(int highscore, bool unlocked)
    {
        Play.Begin();
        PlayerPrefs.SetInt("highscore", highscore);
        Application.LoadLevel(1);
        Play.Do("wait 0.1");
        MainMenuButtons menu = Play.One<MainMenuButtons>();
        Assert.Equal("highscore " + highscore, menu.highscoreText.text);
        Assert.Equal(unlocked, menu.VRmode.interactable);
        Assert.Equal(!unlocked, menu.unlockVR.gameObject.activeSelf);
    }

    [Fact]
    public void ShopButtonOpensTheCharacters()
    {
        // Neither of these clicks leaves the game scene here, while shop then loads characters.
        Play.Game("click VR", "click leaderboards", "wait 0.1");
        Assert.Equal("game", Application.loadedLevelName);
        Play.Do("click shop", "wait 0.1");
        Assert.Equal("characters", Application.loadedLevelName);
    }

    [Fact]
    public void ControlsChoiceSetsTheKartHidesThePanelAndStartsTheMusic()
    {
        Play.Game("wait 0.1");
        controlsOption option = Play.One<controlsOption>();
        Assert.True(option.chooseControlsPanel.activeSelf);
        Play.Do("click tilt");
        Assert.Equal(PlayerMovement.Controls.Accelerometer, PlayerMovement.playerMovement.characterControls);
        Assert.False(option.chooseControlsPanel.activeSelf);
        Assert.True(option.backgroundMusic.isPlaying);
        Assert.Equal("tilt", PlayerPrefs.GetString("controller"));
    }

    [Fact]
    public void PlayStartsTheRaceAndRetryStartsItAgainAtOnce()
    {
        Play.Game("wait 0.1");
        MainMenuButtons menu = Play.One<MainMenuButtons>();
        Play.Do("click play", "wait 0.02");
        Assert.False(menu.startMenu.activeSelf);
        Assert.True(menu.InGameUI.activeSelf);
        Assert.True(GameControls.gameControls.gameRunning);
        Assert.Equal(GameControls.gameState.gameOn, GameControls.gameControls.currentGameState);
        // At 0.02 s into the race the forward speed is between 3.5 and 3.51, so it starts at about
        // 3.5.
        Assert.InRange(PlayerMovement.playerMovement.playerForwardSpeed, 3.5f, 3.51f);

        Play.Do(Play.IntoTheBarrier);
        Play.Do("click retry", "wait 0.1");
        Assert.True(GameControls.gameControls.gameRunning);
        Assert.Equal(GameControls.gameState.gameOn, GameControls.gameControls.currentGameState);
        Assert.True(Player.player.uiManager.inGameUI.activeSelf);

        Play.Do(Play.IntoTheBarrier);
        Play.Do("click back home", "wait 0.1");
        Assert.False(GameControls.gameControls.gameRunning);
        // More than one MainMenuButtons may exist, so any with a shown start menu passes; the null
        // check skips any whose startMenu reads as null, which under the stub's == includes a
        // destroyed one.
        Assert.Contains(Object.FindObjectsOfType<MainMenuButtons>(), m => m.startMenu != null && m.startMenu.activeSelf);

        Play.Do("click play", "wait 0.1");
        Play.Do(Play.IntoTheBarrier);
        Play.Do("click characters", "wait 0.1");
        Assert.Equal("characters", Application.loadedLevelName);
        Assert.Equal(0, Engine.exceptions);
    }
}
