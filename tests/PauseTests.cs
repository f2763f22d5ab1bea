/*
 * Checks pausing and quitting. Escape during a race pauses and resumes it, and a two-finger touch
 * or the continue button also closes the pause. Escape outside a race opens the quit dialog. Game
 * over stores coins and highscore before the end screen appears.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void EscapePausesAndResumesTheRaceAsDoTwoFingersAndTheContinueButton()
    {
        Play.Game("click play", "wait 1", "key Escape");
        GameControls controls = GameControls.gameControls;
        Assert.True(controls.pauseScreenPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, the kart's z must not change over a one-second wait.
        float z = Player.player.transform.position.z;
        Play.Do("wait 1");
        Assert.Equal(z, Player.player.transform.position.z);
        Play.Do("key Escape");
        Assert.False(controls.gamePaused);
        Assert.Equal(1, Time.timeScale);
        // Two touches begun together at x 100 and 900 close the pause panel.
        Play.Do("key Escape", "touch Began 100 100 1 Began 900 100 1");
        Assert.False(controls.pauseScreenPanel.activeSelf);
        Play.Do("key Escape", "click continue");
        Assert.Equal(1, Time.timeScale);
        Play.Do("key Escape", "click pause quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PauseHomeAfterARetryShowsTheHomeScreen()
    {
        Play.Game("click play");
        Play.Do(Play.IntoTheBarrier);
        // Leaving through pause home must put timeScale back to 1 as well as stop the game.
        Play.Do("click retry", "wait 0.1", "key Escape", "click pause home", "wait 0.1");
        Assert.False(GameControls.gameControls.gameRunning);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains(Object.FindObjectsOfType<MainMenuButtons>(), m => m.startMenu != null && m.startMenu.activeSelf);
    }

    [Fact]
    public void EscapeOutsideTheRaceOpensTheQuitDialog()
    {
        Play.Game("key Escape");
        GameObject dialog = GameControls.gameControls.quitDialog;
        Assert.True(dialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play.Do("click keep playing");
        Assert.False(dialog.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Play.Do("key Escape", "click quit game");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameOverAnnouncesSavesCoinsAndHighScoreThenShowsTheScreen()
    {
        Play.Game();
        // Coins stored before the race must be kept: 100 plus the 3 collected gives 103, while the
        // end screen shows only the 3 from this run.
        PlayerPrefs.SetInt("coins", 100);
        Play.Do("click play", "wait 1.6", "hold 1080", "wait 0.1", "release", "wait 1.2");
        Assert.Equal("game over!", AnnounceText.announceText.announceUIText.text);
        Assert.False(Player.player.uiManager.inGameUI.activeSelf);
        Assert.Equal(103, PlayerPrefs.GetInt("coins"));
        int score = (int)PlayerMovement.playerMovement.pointScored;
        Assert.True(score > 0);
        Assert.Equal(score, PlayerPrefs.GetInt("highscore"));
        // The end screen stays hidden right after the announcement and appears within a further
        // 1.8 s.
        Assert.False(Player.player.uiManager.gameOverScreen.activeSelf);
        Play.Do("wait 1.8");
        Assert.True(Player.player.uiManager.gameOverScreen.activeSelf);
        Assert.Equal(score.ToString(), Player.player.endScoreText.text);
        Assert.Equal(score.ToString(), Player.player.endHighscoreText.text);
        Assert.Equal("3", Player.player.endCoinsText.text);
    }

    [Fact]
    public void AHigherHighScoreIsKept()
    {
        Play.Game();
        // The preset 5000 is higher than this run's score, so it stays both stored and shown.
        PlayerPrefs.SetInt("highscore", 5000);
        Play.Do(new[] { "click play" });
        Play.Do(Play.IntoTheBarrier);
        Assert.Equal(5000, PlayerPrefs.GetInt("highscore"));
        Assert.Equal("5000", Player.player.endHighscoreText.text);
    }
}
