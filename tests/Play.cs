using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host afresh and runs its commands, as a player types them.</summary>
public static class Play
{
    public static void Begin(params string[] commands) { Seeded(1, commands); }

    public static void Seeded(int seed, params string[] commands)
    {
        Engine.Reset();
        Program.Start(seed);
        Do(commands);
    }

    /// <summary>Starts the host afresh on scene 1, the home screen.</summary>
    public static void Game(params string[] commands)
    {
        Begin();
        Application.LoadLevel(1);
        Do("wait 0.04");
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    /// <summary>Steers into the barrier (right lane, z = 9) and waits for the game-over screen.</summary>
    public static readonly string[] IntoTheBarrier = { "hold 1080", "wait 0.1", "release", "wait 5" };

    public static T One<T>() where T : Component
    {
        return Object.FindObjectsOfType<T>().Single();
    }
}
