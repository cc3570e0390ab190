using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as its start command does, a line of input a frame.</summary>
static class Frames
{
    /// <summary>Loads the scene at that index of the example's own build list.</summary>
    public static void Open(int index)
    {
        Engine.scenes = Example.Scenes;
        Engine.quit = false;
        Engine.Load(index);
        Step();
    }

    /// <summary>One frame from a line of input; returns what it printed.</summary>
    public static string Step(string line = "")
    {
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        Example.Step(line);
        return output.ToString();
    }

    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    public static GameController Game => Find("Level").GetComponent<GameController>();
}
