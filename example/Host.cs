// The host's part: runs the scene at 30 frames a second of game time and plays the typed
// commands as a player's touches, clicks and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    public const float FrameTime = 1f / 30f;
    public GameScene scene;

    /// <summary>
    /// Saved values and photos go under dataPath.
    /// </summary>
    public Host(string dataPath)
    {
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        scene = GameScene.Load();
    }

    public void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null && Execute(line))
        {
        }
    }

    /// <summary>
    /// One typed command; false once it is quit.
    /// </summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        switch (words[0])
        {
            case "wait":
                Wait(Number(words[1]));
                break;
            case "click":
                Click(string.Join(" ", words, 1, words.Length - 1));
                break;
            case "tap":
                Touch(Number(words[1]), Number(words[2]), TouchPhase.Began);
                Touch(Number(words[1]), Number(words[2]), TouchPhase.Ended);
                break;
            case "drag":
                Drag(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "key":
                Input.PressKey(words[1] == "P" ? KeyCode.P : KeyCode.Escape);
                Engine.Frame(FrameTime);
                break;
            case "ads":
                scene.ads.unityAdLoaded = words[1] == "unity";
                scene.ads.interstitialLoaded = words[1] == "interstitial";
                break;
            case "look":
                Look();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
        return true;
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// Clicks the shown button of that name, then plays one frame.
    /// </summary>
    public void Click(string name)
    {
        Button button = null;
        foreach (Button candidate in UnityEngine.Object.FindObjectsOfType<Button>(false))
        {
            button = candidate.name == name ? candidate : button;
        }
        if (button == null)
        {
            Console.WriteLine("No button shown named " + name);
        }
        else if (!button.Click())
        {
            Console.WriteLine(name + " can't be clicked now");
        }
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// A finger down at (x, y), circling it within 0.2 world units for that many seconds, then up.
    /// </summary>
    public void Drag(float x, float y, float seconds)
    {
        Touch(x, y, TouchPhase.Began);
        for (int i = 1; i <= Math.Round(seconds / FrameTime); i++)
        {
            float angle = i * FrameTime * 2f * MathF.PI;
            Touch(x + 0.2f * MathF.Sin(angle), y + 0.2f * MathF.Sin(2f * angle), TouchPhase.Moved);
        }
        Touch(x, y, TouchPhase.Ended);
    }

    /// <summary>
    /// A finger at (x, y) in this phase for one frame.
    /// </summary>
    public void Touch(float x, float y, TouchPhase phase)
    {
        Input.SetTouch(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f)), phase);
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Every shown object that draws, with its position, scale and colour; clones of one object
    /// are counted on one line. Then the sounds playing.
    /// </summary>
    public void Look()
    {
        Dictionary<string, int> clones = new Dictionary<string, int>();
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>(false))
        {
            string path = transform.name;
            for (Transform parent = transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.name + "/" + path;
            }
            SpriteRenderer sprite = transform.GetComponent<SpriteRenderer>();
            Image image = transform.GetComponent<Image>();
            Text text = transform.GetComponent<Text>();
            if (path.Contains("(Clone)"))
            {
                clones.TryGetValue(path, out int count);
                clones[path] = count + 1;
            }
            else if (sprite != null || image != null || text != null)
            {
                string what = sprite != null ? " colour " + sprite.color : image != null ? " colour " + image.color + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.00") : "") + (image.sprite != null ? " sprite " + image.sprite.name : "") : " text \"" + text.text + "\"";
                Button button = transform.GetComponent<Button>();
                string locked = button != null && !button.interactable ? " (locked)" : "";
                Console.WriteLine(path + locked + " at " + transform.position + " scale " + transform.localScale + what);
            }
        }
        foreach (KeyValuePair<string, int> clone in clones)
        {
            Console.WriteLine(clone.Key + " x" + clone.Value);
        }
        foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>(true))
        {
            if (source.isPlaying)
            {
                Console.WriteLine("sound " + source.name + " playing at volume " + source.volume.ToString("0.00"));
            }
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
