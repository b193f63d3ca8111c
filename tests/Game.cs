using System;
using CnControls;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the host does: each test starts from empty PlayerPrefs and a fixed random seed,
// then launches the program with its commands; a second Launch is the next start of the game.
static class Game
{
    public static string Fresh(params string[] commands)
    {
        // PlayerPrefs, timeScale, volume and joystick axes are static. They outlive a test, so
        // each one is reset here, and tests run one at a time.
        PlayerPrefs.DeleteAll();
        // The fixed seed makes random rewards repeat from run to run.
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        CnInputManager.SetAxis("Horizontal", 0);
        CnInputManager.SetAxis("Vertical", 0);
        return Launch(commands);
    }

    public static string Launch(params string[] commands) { return Program.Run(commands); }

    // the next start of the game, with today's daily reward already taken
    public static string Again(params string[] commands)
    {
        PlayerPrefs.SetInt("dailyRew5", Today);
        return Launch(commands);
    }

    // the commands to start with, then each weapon hitting a body so many times
    public static string[] Fight(string[] start, params (string weapon, string body, int times)[] hits)
    {
        // Each hit comes in order after the start commands. For example, ("a", "b", 2) adds "hit a
        // b" twice.
        var commands = new System.Collections.Generic.List<string>(start);
        foreach (var hit in hits)
            for (int i = 0; i < hit.times; i++) commands.AddRange(new[] { "hit", hit.weapon, hit.body });
        return commands.ToArray();
    }

    /// <summary>
    /// Every tap must be accepted by the host, and the tap name is the failure message.
    /// </summary>
    public static void Do(params string[] taps) { foreach (string tap in taps) Assert.True(Host.Tap(tap), tap); }

    public static void Hit(string a, string b, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            // Only gameObject is set on the collision. The frame lets the hit's effects run.
            GameObject.Find(a).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find(b) });
            Host.Frame();
        }
    }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

    public static int Int(string key) { return PlayerPrefs.GetInt(key); }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static Menu MenuScript { get { return Get<Menu>("Menu"); } }

    /// <summary>
    /// This is only the day of the month.
    /// </summary>
    public static int Today { get { return DateTime.Now.Day; } }
}
