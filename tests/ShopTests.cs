/*
 * Exercises the character and wheel shop in scene 2: browsing the carousels by button and swipe,
 * buying, selecting and keeping choices in PlayerPrefs. Shop restarts the host, sets the coin
 * balance and loads the scene, so every test starts from the same saved state apart from coins.
 * The carousels wrap around: three characters and three wheels cycle back to the first after the
 * last. Choices are read back both from the menu's UI and from PlayerPrefs, and the last test
 * checks that the home scene dresses the kart from those saved values.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    static Character_select_menu Shop(int coins = 0)
    {
        Play.Begin();
        // Set before the scene loads, so the menu opens with this balance, as the 20 shown below
        // confirms.
        PlayerPrefs.SetInt("coins", coins);
        Application.LoadLevel(2);
        Play.Do("wait 0.1");
        return Play.One<Character_select_menu>();
    }

    [Fact]
    public void NextPreviousAndALeftSwipeMoveTheCarousels()
    {
        Character_select_menu menu = Shop();
        Assert.Equal("Bobo", menu.characterName.text);
        Play.Do("click next character");
        Assert.Equal("Nadia", menu.characterName.text);
        Assert.Equal("Nadia never brakes.", menu.characterDescription.text);
        Assert.True(menu.purchaseCharacterButton.gameObject.activeSelf);
        Assert.False(menu.selectCharacterButton.gameObject.activeSelf);
        Play.Do("click previous character");
        Assert.Equal("Bobo", menu.characterName.text);
        Assert.True(menu.selectCharacterButton.gameObject.activeSelf);
        // A touch moving from x 800 to 300 is a left swipe, which moves on one character, as next
        // does.
        Play.Do("touch Began 800 900 1", "touch Moved 300 900 1", "touch Ended 300 900 1");
        Assert.Equal("Nadia", menu.characterName.text);

        Play.Do("click wheels", "click next wheel");
        Assert.Equal("Bisap Guzzler (black)", menu.wheelName.text);
        // The black wheel is locked, so the purchase text offers it for C10.
        Assert.Equal("unlock C10", menu.purchaseWheelText.text);
        Play.Do("click previous wheel");
        Assert.Equal("chorkor 1", menu.wheelName.text);
        Assert.Equal("grip 2, speed 2", menu.wheelDescription.text);
        Assert.True(menu.selectWheelButton.activeSelf);
    }

    [Fact]
    public void BuyingTakesTheCostUnlocksAndSelectsButNotWithoutTheCoins()
    {
        Character_select_menu menu = Shop(20);
        // Two nexts from Bobo reach the third character; with 20 coins the purchase fails and the
        // balance stays 20.
        Play.Do("click next character", "click next character", "click buy character");
        Assert.Equal("20", menu.currentCashText.text);
        Assert.False(menu.characterStore[2].unlocked);
        // Two more nexts wrap around to Nadia, whose purchase takes 10 of the 20 coins, unlocks
        // her and saves her as the character.
        Play.Do("click next character", "click next character", "click buy character");
        Assert.True(menu.characterStore[1].unlocked);
        Assert.Equal("10", menu.currentCashText.text);
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.Equal("Nadia", PlayerPrefs.GetString("character"));
        Assert.True(menu.selectedCharacterButton.gameObject.activeSelf);
        Assert.True(menu.unlockPlayerSounds.isPlaying);
    }

    [Fact]
    public void SelectSavesTheChoiceAndTheMarkerFollowsIt()
    {
        Character_select_menu menu = Shop();
        Assert.False(menu.selectedWheelButton.gameObject.activeSelf);
        Play.Do("click wheels", "click select wheel");
        Assert.Equal("chorkor 1", PlayerPrefs.GetString("wheel"));
        Assert.True(menu.selectedWheelButton.gameObject.activeSelf);
        // After selecting the first wheel, one next hides the marker; two more wrap back to it and
        // the marker returns.
        Play.Do("click next wheel");
        Assert.False(menu.selectedWheelButton.gameObject.activeInHierarchy);
        Play.Do("click next wheel", "click next wheel");
        Assert.True(menu.selectedWheelButton.gameObject.activeInHierarchy);
    }

    [Fact]
    public void UnlocksAndTheChoiceLastAcrossVisits()
    {
        Character_select_menu menu = Shop(100);
        Assert.True(menu.characterStore[0].unlocked);
        Assert.True(menu.wheelStore[0].unlocked);
        // Buying Nadia from 100 coins leaves 90, and home loads the game scene before the shop is
        // opened again.
        Play.Do("click next character", "click buy character", "click home", "wait 0.1");
        Assert.Equal("game", Application.loadedLevelName);
        Application.LoadLevel(2);
        Play.Do("wait 0.1");
        menu = Play.One<Character_select_menu>();
        Assert.True(menu.characterStore[1].unlocked);
        Assert.False(menu.characterStore[2].unlocked);
        Assert.Equal("90", menu.currentCashText.text);
        Play.Do("click next character");
        Assert.True(menu.selectedCharacterButton.gameObject.activeSelf);
        // Once unlocked, Nadia is no longer shown as her locked animator.
        Assert.DoesNotContain(Object.FindObjectsOfType<Animator>(), a => a.name == "Nadia (locked)");
    }

    [Theory]
    [InlineData("Nadia", "Bisap Guzzler (red)", "Nadia", "tyre bisap guzzler red")]
    [InlineData("", "nothing", "Bobo", "tyre chorkor 1")]
    public void HomeLoadsTheKartWearingTheChoice(string character, string wheel, string shown, string tyre)
    {
        Shop();
        PlayerPrefs.SetString("character", character);
        PlayerPrefs.SetString("wheel", wheel);
        Play.Do("click home", "wait 0.1");
        Player player = Player.player;
        Assert.Equal(tyre, player.tyre.name);
        Assert.True(player.tyre.activeSelf);
        // Only the character whose name matches the expected one is active; the other two are
        // hidden.
        foreach (GameObject c in new[] { player.characterSelect.Bobo_Character, player.characterSelect.Nadia_Character, player.characterSelect.Mascot_Character })
            Assert.Equal(c.name == shown, c.activeSelf);
        Assert.Equal(0, Engine.exceptions);
    }
}
