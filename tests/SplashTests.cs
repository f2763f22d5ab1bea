/*
 * Follows the splash scene on its timer: storyboard images, then the logo fade, then a loading
 * panel with a random background and tip, then the game scene. The skip button advances the
 * storyboard by one image, and scene 4 is a loader straight into the game.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void StoryboardThenLogoThenLoadingPanelThenGame()
    {
        // Timeline from start: story 1 at 1 s, story 2 at 6 s, storyboard gone at 12 s, logo past
        // half alpha at 16 s, loading panel at 19 s, game at 22 s.
        Play.Begin("wait 1");
        Splash splash = Play.One<Splash>();
        Assert.Equal("story 1", splash.storyBoard.sprite.name);
        Play.Do("wait 5");
        Assert.Equal("story 2", splash.storyBoard.sprite.name);
        Play.Do("wait 6");
        Assert.False(splash.storyBoard.gameObject.activeSelf);
        Assert.Equal(0f, splash.logoCanvas.alpha);
        Play.Do("wait 4");
        Assert.True(splash.logoCanvas.alpha > 0.5f);
        Assert.False(splash.loadingPanel.activeSelf);
        Play.Do("wait 3");
        Assert.True(splash.loadingPanel.activeSelf);
        Assert.Contains(splash.loadingBackgroundImage.sprite, splash.backgroundImages);
        Assert.Contains(splash.tipText.text, splash.tipSet);
        Play.Do("wait 3");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(0, Engine.exceptions);
    }

    [Fact]
    public void SkipMovesTheStoryboardOnByOneImage()
    {
        // After a skip at 1 s the storyboard is already gone by 5.5 s, well before the 12 s of an
        // unskipped run.
        Play.Begin("wait 1", "click skip");
        Splash splash = Play.One<Splash>();
        Assert.Equal("story 2", splash.storyBoard.sprite.name);
        Play.Do("wait 4.5");
        Assert.False(splash.storyBoard.gameObject.activeSelf);
    }

    [Fact]
    public void LoaderBringsTheGameScene()
    {
        Play.Begin();
        Application.LoadLevel(4);
        Play.Do("wait 0.1");
        Assert.Equal("game", Application.loadedLevelName);
    }
}
