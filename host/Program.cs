// The Unity player's part: builds the two scenes as the editor wires them and plays them, with
// lines from standard input as the player's touches.
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by the MainScreen builder, so commands that use these fields assume that scene has been
    /// built.
    /// </summary>
    static ADManager1 adManager;
    static GameObject[] keys;
    /// <summary>
    /// The last screen printed. Play writes a line only when the joined screen text differs from
    /// it.
    /// </summary>
    static string screen;

    public static void Main(string[] args)
    {
        // Main resets static state here, so the tests can call it again and again in one process.
        Player.objects.Clear();
        Application.quitting = false;
        screen = null;
        InterstitialAd.offline = args.Contains("offline");
        // Each entry builds a scene. SceneManager.Advance clears the objects and calls the builder
        // once a load completes.
        SceneManager.scenes["Splash"] = () => Set(New<Splash>(), "carregandoTxt", New<Text>());
        SceneManager.scenes["MainScreen"] = () =>
        {
            var mainManager = New<MainManager>();
            adManager = New<ADManager1>();
            keys = new GameObject[5];
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i] = New<Image>().gameObject;
                // Index 0 is white and index 1 is grey, and press and release below pick between
                // them.
                Set(keys[i].AddComponent<ChangeColor>(), "TeclaColor", new[] { new Color(1f, 1f, 1f), new Color(0.5f, 0.5f, 0.5f) });
            }
            Set(mainManager, "isInternet", args.Contains("internet"));
            Set(mainManager, "isFechou", args.Contains("fechou"));
            Set(mainManager, "Adtext", New<TextMeshProUGUI>());
            Set(mainManager, "AdMan", adManager);
            Set(mainManager, "TeclasLocked", keys);
            Set(adManager, "MainMan", mainManager);
        };
        SceneManager.scenes["Splash"]();
        Play();
        // After each input line, Play runs the game on. The loop ends at end of input or once
        // Application.quitting is set.
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null; Play())
        {
            var words = line.Split(' ');
            switch (words[0])
            {
                case "tap": adManager.ShowInterAD(); break;
                case "close": InterstitialAd.onScreen?.Close(); break;
                case "leave": InterstitialAd.onScreen?.Leave(); break;
                case "destroy": adManager.DestroyInterAD(); break;
                case "esc": Input.down = KeyCode.Escape; break;
                case "press" or "release":
                    // A missing or non-numeric index, or one outside 0 to 4, throws. Inactive keys
                    // ignore the command.
                    var key = keys[int.Parse(words[1])];
                    if (key.activeSelf) key.GetComponent<ChangeColor>().ChangetheColor(words[0] == "press" ? 1 : 0);
                    break;
            }
        }
    }

    static T New<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    /// <summary>
    /// Only instance fields declared non-public on the target's own type are found. An unknown name
    /// makes GetField return null, and the SetValue call then throws.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static void Play()
    {
        // That is up to 50 frames of 0.1 seconds, so each command gets 5 seconds of game time.
        for (int frame = 0; frame < 50 && !Application.quitting; frame++)
        {
            Player.Frame(0.1f);
            // An active object shows its Text, else its TextMeshPro text, else its Image colour,
            // and objects with none are dropped. For example, five white keys plus an empty
            // TextMeshPro text join as Unlocked followed by " | ".
            var shown = Player.objects.Where(o => o.activeSelf).Select(o =>
                o.GetComponent<Text>()?.text ?? o.GetComponent<TextMeshProUGUI>()?.text ?? o.GetComponent<Image>()?.color.ToString());
            var now = string.Join(" | ", shown.Where(s => s != null));
            if (now != screen) Console.WriteLine(screen = now);
        }
    }
}
