/*
 * Runs the game from typed text. Start resets the engine, registers the scenes, makes objects on
 * layer 8 ignore each other and runs a first frame. Command turns one line into a button press, a
 * hold or release, a key, a wait or a quit. Show writes the active objects out as text. Command
 * finds buttons by name among active objects only, so a control on a hidden window cannot be
 * pressed. Show shares state with the engine: it clears the engine's sound list and uses
 * exceptionsShown to print only the exceptions it has not printed yet.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: it starts at scene 0, carries out typed commands on the stand-in
/// engine and prints what the screen would show.
/// </summary>
public static class Game
{
    /// <summary>
    /// Counts how many entries of Engine.Exceptions Show has already printed. It is set back to
    /// zero by each Start.
    /// </summary>
    static int exceptionsShown;

    public static void Start()
    {
        Engine.Reset();
        exceptionsShown = 0;
        // The scene builders and the layer rule are set up before Engine.Begin and the first
        // Engine.Frame.
        Scenes.Register();
        // The project's physics settings: balls pass through each other.
        Physics2D.IgnoreLayerCollision(8, 8);
        Engine.Begin();
        Engine.Frame();
    }

    /// <summary>
    /// Carries out one command; returns what went wrong, or an empty string.
    /// </summary>
    public static string Command(string line)
    {
        // Splits into at most two parts: the command word and the rest of the line. The rest is
        // taken as the argument even if it holds spaces.
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click":
                Button button = ActiveButton(arg);
                if (button == null)
                {
                    return "no active button named " + arg;
                }
                button.onClick.Invoke();
                break;
            case "hold":
            case "release":
                // Takes the HoldButton from the active button with that name. Left and Right have
                // one, so "hold Left" and "release Left" work, while "click Left" finds no
                // listener to run.
                HoldButton hold = ActiveButton(arg) == null ? null : ActiveButton(arg).GetComponent<HoldButton>();
                if (hold == null)
                {
                    return "no active button to hold named " + arg;
                }
                Engine.Call(words[0] == "hold" ? hold.down : hold.up);
                break;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(arg, true, out key) || key == KeyCode.None)
                {
                    return "unknown key " + arg;
                }
                Engine.KeyDown(key);
                break;
            case "wait":
                float seconds;
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0f)
                {
                    return "wait takes seconds, such as: wait 2.5";
                }
                // Returns before the Engine.Frame call below. Only click, hold, release and key
                // end with that single extra frame.
                Engine.Run(seconds);
                return string.Empty;
            case "quit":
                Application.Quit();
                return string.Empty;
            default:
                return "unknown command " + words[0] + " (click, hold, release, key, wait, quit)";
        }
        Engine.Frame();
        return string.Empty;
    }

    static Button ActiveButton(string name)
    {
        // Returns the Button of the first active object with that name that has one, or null. Both
        // LoseWindow and WinWindow have a "Menu" button, and only the one under the window that is
        // active can be found.
        return Engine.Objects.Where(x => x.activeInHierarchy && x.name == name)
            .Select(x => x.GetComponent<Button>()).FirstOrDefault(x => x != null);
    }

    /// <summary>
    /// A plain text stand-in for the renderer and speakers.
    /// </summary>
    public static string Show()
    {
        GameObject[] active = Engine.Objects.Where(x => x.activeInHierarchy).ToArray();
        StringBuilder s = new StringBuilder();
        s.AppendLine("== " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in active)
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                s.AppendLine("  " + go.name + ": " + text.text);
            }
        }
        List<string> images = new List<string>();
        List<string> buttons = new List<string>();
        List<string> windows = new List<string>();
        List<string> sprites = new List<string>();
        foreach (GameObject go in active)
        {
            Image image = go.GetComponent<Image>();
            if (image != null && image.sprite != null)
            {
                images.Add(go.name + "=" + image.sprite.name);
            }
            // Bars print their fill amount with two decimals, for example TimeBar=0.50. A Bar that
            // also has a sprite gives two entries.
            if (image != null && go.name.EndsWith("Bar"))
            {
                images.Add(go.name + "=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
            if (go.GetComponent<Button>() != null)
            {
                buttons.Add(go.name);
            }
            // Windows and panels are found by name alone, for example WindowLevelPlay, PanelScore
            // or QuitWindow.
            if (go.name.Contains("Window") || go.name.Contains("Panel"))
            {
                windows.Add(go.name);
            }
            SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
            if (sr != null && sr.enabled)
            {
                sprites.Add(go.name + " " + go.transform.position);
            }
        }
        Line(s, "images", images);
        Line(s, "windows", windows);
        Line(s, "objects", sprites);
        Line(s, "buttons", buttons);
        // Each sound is printed on one screen only, because the list is cleared right after it is
        // listed.
        Line(s, "sounds", Engine.Sounds);
        Engine.Sounds.Clear();
        // Prints only the exceptions added since the last Show, then advances the counter past
        // them.
        for (; exceptionsShown < Engine.Exceptions.Count; exceptionsShown++)
        {
            s.AppendLine("  EXCEPTION: " + Engine.Exceptions[exceptionsShown].Message);
        }
        return s.ToString();
    }

    static void Line(StringBuilder s, string title, List<string> items)
    {
        // An empty category prints no line at all.
        if (items.Count > 0)
        {
            s.AppendLine("  " + title + ": " + string.Join(", ", items));
        }
    }
}
