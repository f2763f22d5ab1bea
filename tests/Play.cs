using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host afresh and runs its commands, as a player types them.</summary>
public static class Play
{
    public static void Begin(params string[] commands)
    {
        Engine.Reset();
        Program.Start(1);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    public static T One<T>() where T : Component
    {
        return Object.FindObjectsOfType<T>().Single();
    }
}
