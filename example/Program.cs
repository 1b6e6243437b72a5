/*
 * Drives the game from text: Main sets Scenes.Build as the scene builder, loads a scene and steps
 * one frame, then turns each input line into a tap, touch, wait or state dump. Taps and touches
 * look up objects by name through GameObject.Find, and waits hand their seconds to Engine.Run.
 * Show reads the loaded scene and the GameManager singleton and changes neither.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: plays the engine's and the player's part. It loads the first scene (Menu, or the
/// one named by the first argument), then reads commands, one a line, until the end of input,
/// when it quits the application (which saves): tap NAME, touch NAME, wait SECONDS, show.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The builder is set before the first load, in the same order World.Start uses.
        Engine.sceneBuilder = Scenes.Build;
        Application.LoadLevel(args.Length > 0 ? args[0] : "Menu");
        Engine.Step(1f / 60);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Only the first space splits, so the argument keeps its inner spaces: "tap  Play
            // Button" gives "tap" and " Play Button", trimmed below to "Play Button".
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            // A blank line leaves words[0] empty and is skipped without an echo.
            if (words[0] == "") continue;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "tap":
                    // Null both when no object has that name and when it has no tk2dUIItem; Click
                    // also returns false while the item is inactive or its collider is off.
                    tk2dUIItem item = GameObject.Find(argument)?.GetComponent<tk2dUIItem>();
                    if (item == null) Console.WriteLine("no button " + argument + " here");
                    else if (!item.Click()) Console.WriteLine(argument + " takes no tap now");
                    break;
                case "touch":
                    GameObject picked = GameObject.Find(argument);
                    if (picked == null) Console.WriteLine("no " + argument + " here");
                    else EasyTouch.Touch(picked);
                    break;
                case "wait":
                    // The invariant culture makes "0.5" read as half a second whatever the
                    // machine's locale.
                    Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Console.Write(Show());
                    break;
                default:
                    Console.WriteLine("commands: tap NAME, touch NAME, wait SECONDS, show");
                    break;
            }
        }
        Engine.Quit();
    }

    /// <summary>The scene, its active labels, players and enemies, and the game's state.</summary>
    public static string Show()
    {
        var text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        // Objects with any other tag are left out of the listing.
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Untagged").Concat(GameObject.FindGameObjectsWithTag("Player"))
            .Concat(GameObject.FindGameObjectsWithTag("Enemy")).Concat(GameObject.FindGameObjectsWithTag("Boss")))
        {
            tk2dTextMesh label = go.GetComponent<tk2dTextMesh>();
            // A disabled label is skipped even though its text stays set.
            if (label != null && label.enabled) text.AppendLine("  label " + go.name + ": " + label.text);
            PlayerController player = go.GetComponent<PlayerController>();
            if (player != null) text.AppendLine("  player " + go.name + " at " + go.transform.position + ", health " + player.health);
            EnemyController enemy = go.GetComponent<EnemyController>();
            if (enemy != null) text.AppendLine("  enemy " + go.name + " at " + go.transform.position + ", health " + enemy.health);
        }
        GameManager game = GameManager.GetInstance();
        // levelUpgrade prints as one comma list, so the default prints
        // "0,-1,-1,-1,-1,-1,-1,-1,-1,-1".
        text.AppendLine("  coins " + game.TotalCoin + ", health packs " + game.numberHealth + ", big health packs " + game.numberBigHealth
            + ", stage " + game.stage + ", map " + game.map + ", tutorial " + game.Tutorial + ", weapon " + game.indexVukhi
            + ", levelUpgrade " + string.Join(",", game.levelUpgrade));
        return text.ToString();
    }
}
