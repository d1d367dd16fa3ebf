// Starts the game from its scene and plays it from standard input: a line a command, then a
// status line. The example does the engine's part (see ExampleScene).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly string[] scoreBoxes = { "FreeSpiritBox", "PlayerBox", "DisruptorBox", "AchieverBox", "SocializerBox", "PhilantropistBox" };

    public static void Main()
    {
        // Numbers parse and print with a dot whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        ExampleScene.Load();
        // Frame 1 builds floor 1; frame 2 fills its rooms.
        Engine.Step(2);
        Status();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Status();
        }
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
            return;
        // The second word is the frame count; if it is missing or not a number, 10 is used.
        int frames = words.Length > 1 && int.TryParse(words[1], out int count) ? count : 10;
        switch (words[0])
        {
            case "w": Hold("Vertical", 1f, frames); break;
            case "s": Hold("Vertical", -1f, frames); break;
            case "a": Hold("Horizontal", -1f, frames); break;
            case "d": Hold("Horizontal", 1f, frames); break;
            // Without two numeric coordinates "fire" falls through to the help line.
            case "fire" when words.Length > 2 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
                Input.Click(new Vector3(x, y));
                Engine.Step(2);
                break;
            // The dialogue box's buttons are on screen only while it is open.
            case "next" when DialogueOpen():
                DialogueManager.instance.DisplayNextSentence();
                Engine.Step();
                break;
            case "close" when DialogueOpen():
                DialogueManager.instance.CloseDialogue();
                Engine.Step();
                break;
            // With the box closed, these do nothing rather than print help.
            case "next":
            case "close":
                break;
            case "wait": Engine.Step(frames); break;
            case "map": Map(); break;
            default: Console.WriteLine("commands: w|a|s|d [frames], fire X Y, next, close, wait N, map"); break;
        }
    }

    static void Hold(string axis, float value, int frames)
    {
        Input.SetAxis(axis, value);
        Engine.Step(frames);
        // Releasing the axis limits movement to the given frames.
        Input.SetAxis(axis, 0f);
    }

    // What the screen would show of each room of the floor: its place on the grid and what it holds.
    static void Map()
    {
        foreach (RoomInjectable room in UnityEngine.Object.FindObjectsOfType<RoomInjectable>())
        {
            string[] inside = ExampleScene.Contents(room);
            Vector3 centre = room.transform.position;
            // The room's centre divided by its size gives its grid cell.
            Console.WriteLine($"room ({centre.x / room.Width}, {centre.y / room.Height}): {(inside.Length == 0 ? "empty" : string.Join(", ", inside))}");
        }
    }

    static void Status()
    {
        Vector3 position = GameObject.FindGameObjectWithTag("Player").transform.position;
        List<string> parts = new List<string> { $"player ({position.x:F1}, {position.y:F1})" };
        GameObject cover = GameObject.Find("Level Cover");
        // The level cover is shown only while Find still returns it.
        if (cover != null)
            parts.Add(cover.GetComponentInChildren<Text>().text);
        parts.Add(BoxText("CoinBox"));
        parts.Add("health " + GameObject.Find("HealthBar").GetComponent<Slider>().value);
        foreach (string box in scoreBoxes)
            parts.Add(BoxText(box));
        if (DialogueOpen())
            parts.Add(DialogueManager.instance.nameText.text + ": " + DialogueManager.instance.dialogueText.text);
        Console.WriteLine(string.Join(" | ", parts));
    }

    static bool DialogueOpen() => DialogueManager.instance != null && DialogueManager.instance.animator.GetBool("IsOpen");

    static string BoxText(string name) => GameObject.Find(name).GetComponent<TextInterfaceScript>().textObject.text;
}
