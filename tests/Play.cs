/*
 * Gives each test a harness: Start sends Console output to a buffer, hands the temp directory to
 * Scenes.Start and seeds Unity's Random with 7. Begin adds a 1.5 s wait before the test's
 * commands. The static helpers find scene objects by name for assertions. Dispose restores the
 * console, clears the two test-only flags and deletes the directory.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scenes on a fresh persistentDataPath with a seeded Random, and drives them with the example's commands.
public abstract class Play : IDisposable
{
    /// <summary>
    /// Captured when the object is built, before Start redirects Console, so Dispose can put the
    /// real writer back.
    /// </summary>
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// Never cleared, so Output holds everything written since the first Start, including runs from
    /// earlier Begin calls in the same test.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;

    protected void Start()
    {
        Console.SetOut(output);
        Scenes.Start(data);
        // Seeding after the scenes start makes the game's random choices repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    // Loads the game, as LoadScene does, and runs the commands.
    protected void Begin(params string[] commands)
    {
        Start();
        Do("wait 1.5");
        Do(commands);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Commands.Run(c);
    }

    protected static void Die() => Do("hit Player Road1/Car/Mid", "wait 2");

    protected string Output => output.ToString();
    protected static GameObject Obj(string name) => Host.Find(name, true);
    protected static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();
    protected static Vector3 Pos(string name) => Obj(name).transform.localPosition;
    protected static string Text(string name) => Get<GUIText>(name).text;
    protected static GameManager Game => GameManager.instance;
    protected static TouchForCharacterSelectionScreen Selection => TouchForCharacterSelectionScreen.instance;

    protected static void Near(float x, float y, float z, Vector3 v)
    {
        // Each axis must lie within 0.1 of the expected value.
        Assert.Equal(x, v.x, 0.1f);
        Assert.Equal(y, v.y, 0.1f);
        Assert.Equal(z, v.z, 0.1f);
    }

    protected static void Near(Vector3 expected, Vector3 v) => Near(expected.x, expected.y, expected.z, v);

    public void Dispose()
    {
        Console.SetOut(console);
        GameBillingManagerExample.answerPaidInTest = false;
        HZIncentivizedAd.skippedInTest = false;
        Directory.Delete(data, true);
    }
}
