// Starts the example's scenes with the stand-in's frame step, as `dotnet run --project example` does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static StringWriter Output;

    // Builds the scene with fresh PlayerPrefs; the first frame is left to the test.
    public static void Start(int scene)
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(Output = new StringWriter());
        Scenes.Start(scene);
    }

    public static void Wait(float seconds)
    {
        for (float left = seconds; left > 0.001f; left -= 0.02f)
            Engine.Frame();
    }

    public static int Count(string line) { return Output.ToString().Split(line).Length - 1; }

    public static GameObject Named(string name) { return Engine.scene.First(g => g.name == name); }

    public static T Get<T>(string name) where T : Component { return (T)Named(name).GetComponent(typeof(T)); }

    public static GameObject Car { get { return Engine.scene.Single(g => g.tag == "car"); } }

    public static float Speed { get { return Car.rigidbody.velocity.z; } }
}
