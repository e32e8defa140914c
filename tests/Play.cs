// The tests' one helper: each test starts in a new world (Host.Reset), builds its objects as a scene
// holds them (Scenes.Obj, from the example), and steps frames as Unity's player loop would.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play()
    {
        Host.Reset();
    }

    /// <summary>Registers a scene and opens it, as Unity does with a scene in the build.</summary>
    protected static void Scene(string name, Action build)
    {
        Host.RegisterScene(name, build);
        SceneManager.LoadScene(name);
    }

    protected static void Seconds(float seconds)
    {
        Host.Frame((int)Math.Ceiling(seconds / Host.FrameTime));
    }
}
