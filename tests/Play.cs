// Drives the game as a player does, through the host's scene, frames and typed commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static readonly string[] SpaOrder = { "BtnPerie", "BtnDush", "BtnSampon", "BtnDush", "BtnProsop", "BtnConditioner", "BtnDush", "BtnProsop", "BtnPerie", "BtnUscator" };

    /// <summary>
    /// A new player (or a returning one, with one play saved) past the load screen, on the title.
    /// </summary>
    public static Host Start(bool returning = false)
    {
        string dir = NewDir();
        Application.persistentDataPath = dir;
        if (returning)
        {
            PlayerPrefs.SetInt("GameplayCount", 1);
        }
        return Again(dir);
    }

    public static string NewDir()
    {
        return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    }

    /// <summary>
    /// The game started again on the same saved data.
    /// </summary>
    public static Host Again(string dir)
    {
        UnityEngine.Random.InitState(7);
        Host host = new Host(dir);
        host.Wait(4.2f);
        return host;
    }

    public static void Run(Host host, string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            host.Execute(line);
        }
    }

    /// <summary>
    /// Step 9 combs the two tangles; every other step works the tool over the hair.
    /// </summary>
    public static void SpaStep(Host host, int step)
    {
        host.Click(SpaOrder[step]);
        if (step == 8)
        {
            host.Drag(-0.5f, 2f, 3f);
            host.Drag(0.5f, 1f, 3f);
        }
        else
        {
            host.Drag(0f, 1.5f, 3f);
        }
    }

    /// <summary>
    /// A returning player skips the spa with Done and is in the salon.
    /// </summary>
    public static Host Salon()
    {
        Host host = Start(true);
        Run(host, "click Play\nclick Done");
        return host;
    }

    public static Host EndScreen()
    {
        Host host = Salon();
        Run(host, "click Done\nclick Done\nclick Done\nclick Done");
        return host;
    }

    public static GameObject Find(string name)
    {
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>(true))
        {
            if (transform.name == name)
            {
                return transform.gameObject;
            }
        }
        throw new ArgumentException("No object named " + name);
    }

    /// <summary>
    /// The child of that name under the object of that name.
    /// </summary>
    public static GameObject Find(string parent, string name)
    {
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>(true))
        {
            if (transform.name == name && transform.parent != null && transform.parent.name == parent)
            {
                return transform.gameObject;
            }
        }
        throw new ArgumentException("No object named " + parent + "/" + name);
    }

    public static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static bool Usable(string button)
    {
        return Get<UIButton>(button).interactable;
    }

    public static Color Colour(string strand, string shade)
    {
        return Find(strand, shade).GetComponent<SpriteRenderer>().color;
    }

    public static float Alpha(string name)
    {
        return Get<SpriteRenderer>(name).color.a;
    }

    public static float Length(string strand)
    {
        return Find(strand).transform.localScale.y;
    }

    public static int Sparkles()
    {
        int count = 0;
        foreach (Sparkle sparkle in UnityEngine.Object.FindObjectsOfType<Sparkle>(false))
        {
            count += sparkle.name == "Sparkle(Clone)" ? 1 : 0;
        }
        return count;
    }

    public static bool WinSoundPlaying()
    {
        return Get<AudioSource>("winSound1").isPlaying || Get<AudioSource>("winSound2").isPlaying || Get<AudioSource>("winSound3").isPlaying;
    }

    /// <summary>
    /// What the game printed while the action ran.
    /// </summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
