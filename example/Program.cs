using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Loads SC_Title, then plays each line of standard input, "the
/// seconds it lasts, then the keys held" ("8 RightArrow", "70" waits), in frames of 1/60 s, and prints
/// what the screen would show. When input ends it saves PlayerPrefs, as the engine does on quit.
/// </summary>
public static class Program
{
    public const float Frame = 1f / 60f;
    static int frames;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("SC_Title");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var keys = words.Skip(1).Select(word => Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key) ? key : (KeyCode?)null).ToArray();
            if (words.Length == 0 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || keys.Contains(null))
            {
                Console.WriteLine("skipped: " + line);
                continue;
            }
            Play(seconds, keys.Select(key => key.Value).ToArray());
        }
        PlayerPrefs.Save();
    }

    /// <summary>Steps frames for that many seconds with the keys held.</summary>
    public static void Play(float seconds, params KeyCode[] keys)
    {
        for (int i = (int)MathF.Round(seconds / Frame); i > 0; i--)
        {
            Engine.Step(Frame, keys);
            if (++frames % 60 == 0)
            {
                Show();
            }
        }
    }

    /// <summary>A line a second: the time, the player's position, the sign's angle and the texts shown.</summary>
    static void Show()
    {
        var shown = new List<string> { frames / 60 + "s" };
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            shown.Add($"player ({player.transform.position.x:0.0}, {player.transform.position.y:0.0})");
        }
        var sign = GameObject.FindGameObjectWithTag("T_Start");
        if (sign != null)
        {
            shown.Add($"sign {sign.transform.eulerAngles.z:0}°");
        }
        shown.AddRange(Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => "[" + t.text + "]"));
        Console.WriteLine(string.Join("  ", shown));
    }
}
