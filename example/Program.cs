/*
 * Runs the scene as a text console: it builds a Scene, runs one frame and prints what is on
 * screen, then for each typed line plays one command and, unless the app has quit, runs another
 * frame and prints again. Button words map straight to a handler, while the other commands look up
 * an area, part or disorder entry or set the mouse and touch input that the next frame reads. Each
 * press first checks that its target is active in the hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scene, plays one frame a typed command and prints the screen.
/// </summary>
public static class Program
{
    static Scene scene;
    /// <summary>
    /// Maps each command word to the component that must be on screen and the handler a press
    /// calls; Print also lists these keys as the visible buttons.
    /// </summary>
    static Dictionary<string, (Component button, Action press)> buttons;
    /// <summary>
    /// Set false only by the Application.quitting handler, so a command that quits skips the next
    /// frame and ends the loop.
    /// </summary>
    static bool running = true;

    public static void Main()
    {
        scene = new Scene();
        Application.quitting += () => running = false;
        buttons = new Dictionary<string, (Component, Action)>
        {
            { "about", (scene.about, scene.about.about) },
            { "exit", (scene.exit, scene.exit.appexit) },
            { "homecan", (scene.homecan, scene.homecan.BackButton) },
            { "homeglo", (scene.homeglo, scene.homeglo.BackButton) },
            { "main", (scene.main, scene.main.homeback) },
            { "solutionback", (scene.solutionback, scene.solutionback.BackButton) },
            { "back", (scene.back, scene.back.BackButton) },
            { "home", (scene.home, scene.home.BackButton) },
        };
        // The first frame runs Start on every active component before anything is printed or
        // pressed.
        MonoBehaviour.RunFrame();
        Print();

        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // At most two trimmed parts: "swipe 12 2" gives command "swipe" and argument "12 2";
            // an empty line gives one empty word, which Play answers with the command list.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.TrimEntries);
            string said = Play(words[0], words.Length > 1 ? words[1] : null);
            if (said != null)
            {
                Console.WriteLine(said);
            }
            // Input set by a drag or swipe is read by this frame, and the frame then clears it.
            if (running)
            {
                MonoBehaviour.RunFrame();
                Print();
            }
        }
        if (running)
        {
            Application.Quit();
        }
        Console.WriteLine("quit");
    }

    /// <summary>
    /// Button words are tried first; any other command needs an argument its case guard accepts,
    /// else the switch falls through to the command list. Returns null when the press went through,
    /// or a message to print.
    /// </summary>
    static string Play(string command, string argument)
    {
        if (buttons.TryGetValue(command, out var button))
        {
            return Press(button.button, button.press);
        }
        string[] numbers = argument?.Split(' ', StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
        // False when there is no argument, as FirstOrDefault then gives null; the drag and swipe
        // guards then fail.
        bool moved = float.TryParse(numbers.FirstOrDefault(), out float delta);
        int fingers = 1;
        switch (command)
        {
            case "area" when argument != null:
                SwitchCamera area = scene.areas.Find(a => a.Id == argument);
                return area == null ? "no area " + argument : Press(area, () => area.OnPointerClick(null));
            case "part" when argument != null:
                PartHandler part = scene.partList.transform.Cast<Transform>().Select(t => t.GetComponent<PartHandler>()).FirstOrDefault(p => p.Name.text == argument);
                return part == null ? "no part " + argument : Press(part, part.OnButtonPress);
            // Disorders are numbered from 1 in list order: "disorder 2" takes the second entry,
            // and 0 or a number past the end gives "no disorder".
            case "disorder" when int.TryParse(argument, out int number):
                DisorderHandler disorder = scene.disorderList.transform.Cast<Transform>().ElementAtOrDefault(number - 1)?.GetComponent<DisorderHandler>();
                return disorder == null ? "no disorder " + number : Press(disorder, disorder.OnButtonPress);
            case "drag" when moved:
                // Only sets the mouse axis; nothing turns until the next frame, and only if the
                // model is on screen.
                return Press(scene.humanBody.transform, () => Input.mouseX = delta);
            // The finger count is optional and defaults to 1; a second word that is not an integer
            // fails the guard.
            case "swipe" when moved && (numbers.Length == 1 || int.TryParse(numbers[1], out fingers)):
                Touch touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(delta, 0) };
                return Press(scene.humanBody.transform, () => Input.touches = Enumerable.Repeat(touch, fingers).ToArray());
        }
        return "unknown command or missing argument; commands: area ID, part NAME, disorder N, drag DX, swipe DX [FINGERS], " + string.Join(", ", buttons.Keys);
    }

    // A click on something that is not on screen does nothing.
    static string Press(Component target, Action press)
    {
        if (!target.gameObject.activeInHierarchy)
        {
            return target.gameObject.name + " is not on screen";
        }
        press();
        return null;
    }

    /// <summary>
    /// Prints the texts of every active branch under the roots, then, while the model is shown, its
    /// Y angle to one decimal and the active areas as "Id name", and last the visible button words.
    /// </summary>
    static void Print()
    {
        foreach (GameObject root in scene.roots)
        {
            PrintTexts(root.transform);
        }
        if (scene.humanBody.activeInHierarchy)
        {
            Console.WriteLine("model: Y " + scene.humanBody.transform.eulerAngles.y.ToString("0.0") + "; areas: "
                + string.Join(", ", scene.areas.Where(a => a.gameObject.activeInHierarchy).Select(a => a.Id + " " + a.gameObject.name)));
        }
        Console.WriteLine("buttons: " + string.Join(" ", buttons.Where(b => b.Value.button.gameObject.activeInHierarchy).Select(b => b.Key)));
    }

    static void PrintTexts(Transform transform)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        Text text = transform.GetComponent<Text>();
        if (text != null)
        {
            Console.WriteLine("  " + transform.gameObject.name + ": " + text.text);
        }
        foreach (Transform child in transform)
        {
            PrintTexts(child);
        }
    }
}
