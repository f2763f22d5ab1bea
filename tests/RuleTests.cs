/*
 * Pins two game rules: the boost threshold for a double tap, and what a box attack does when only
 * one slot is left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Theory]
    [InlineData(90f, false)]
    [InlineData(90.5f, true)]
    public void DoubleTapBoostsOnlyAboveTheThreshold(float amount, bool boosts)
    {
        Play.Game("click play", "wait 0.5");
        // 90 fails and 90.5 boosts, so the threshold lies above 90.
        Player.player.currentBoostAmount = amount;
        Play.Do("touch Began 540 960 2");
        Assert.Equal(boosts, Player.player.isBoosting);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(1)]
    public void ABoxAttackIntoTheLastFreeSlotBecomesTheCurrentPowerUp(int available)
    {
        Play.Game("click play", "wait 0.5");
        PowerUpSlotManager slots = Player.player.powerUpSlotManager;
        slots.availableSlots = available;
        // The slot array is cut to the free count so that addPowerUp sees only those slots.
        slots.powerUpSlot = slots.powerUpSlot.Take(available).ToArray();
        slots.addPowerUp(0);
        GameObject first = slots.currentPowerUp;
        Assert.Equal("drop box", first.name);
        slots.addPowerUp(0);
        // The first box is destroyed; == on a GameObject is true for a destroyed object.
        Assert.True(first == null);
        Assert.Same(slots.currentPowerUp, Play.One<powerupButtons>().gameObject);
    }
}
