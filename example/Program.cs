// The start: plays the engine's part for the two scripts in a console. Each line read from
// standard input becomes frames, a key press or a walk, and then the screen is printed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Exactly one argument, hunt or gallery, is accepted. Anything else prints the usage line and ends
// with exit code 2.
if (args is not ["hunt"] and not ["gallery"])
{
    Console.WriteLine("usage: dotnet run --project example -- hunt|gallery");
    return 2;
}
// Only one of hunt and gallery is set, and the other stays null. The input loop and Show branch on
// which one it is.
var hunt = args[0] == "hunt" ? Scenes.Hunt() : null;
var gallery = hunt == null ? Scenes.Gallery() : null;
// The scene name is kept so the loop stops once a script loads another scene, such as after escape
// or after the last chair is found.
string scene = Engine.Scene;
// A zero-length frame runs Start on each behaviour, so the first screen shows the starting state
// without any time passing.
Engine.Frame(0);
Show();
// ReadLine returns null at the end of input, which also ends the loop.
while (Engine.Scene == scene && Console.ReadLine() is string line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (hunt != null && words is ["walk", var number])
    {
        // Chairs are numbered from 1 for the user, so "walk 55" maps to Chairs[54]. "walk 0" and
        // "walk x" are rejected.
        if (!int.TryParse(number, out int n) || n < 1 || n > hunt.Chairs.Length)
        {
            Console.WriteLine($"there is no chair {number}: the chairs are 1 to {hunt.Chairs.Length}");
            continue;
        }
        Scenes.Walk(hunt, hunt.Chairs[n - 1]);
    }
    else if (hunt != null && words is ["wait", var time]
        && float.TryParse(time, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
    {
        Scenes.Wait(seconds);
    }
    else if (gallery != null && words is ["d" or "a" or "escape"])
    {
        // The case-insensitive parse turns "d" into KeyCode.D. The key counts as pressed only in
        // this one frame.
        Engine.Frame(Scenes.Frame, Enum.Parse<KeyCode>(words[0], true));
    }
    else
    {
        // The continue skips Show, so the screen is not printed again after a bad line.
        Console.WriteLine($"unknown line '{line}': " + (hunt != null ? "walk N or wait S" : "d, a or escape"));
        continue;
    }
    Show();
}
return 0;

void Show()
{
    // After a scene change the old objects are gone, so only the new scene's name is printed.
    if (Engine.Scene != scene)
    {
        Console.WriteLine("scene: " + Engine.Scene);
    }
    else if (hunt != null)
    {
        Console.WriteLine($"picture: {hunt.Chair_Sprite.sprite.name} | caption: {hunt.text.text.Replace("\n", " / ")}");
        Console.WriteLine($"{hunt.Score.text} | timer: {hunt.Timer.text} | low time warning: {State(hunt.TimeL)}"
            + $" | info shown: {Shown(hunt.Chair_Info)}");
        Console.WriteLine($"game over: '{hunt.Gameover.text}' | final score: '{hunt.FinalScore.text}'"
            + $" | game-over panel: {State(hunt.GameOverPanel)}");
        Console.WriteLine("sounds: " + (Engine.Played.Count == 0 ? "-" : string.Join(", ", Engine.Played.Select(c => c.name))));
        // Played is cleared after each print, so each screen lists only the sounds since the
        // previous one.
        Engine.Played.Clear();
    }
    else
    {
        // A shown model is a live copy whose name ends in "(Clone)".
        var models = Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name);
        Console.WriteLine($"model: {string.Join(", ", models)} | info shown: {Shown(gallery.Chair_Info)}");
    }
}

string State(GameObject panel) => panel.activeSelf ? "shown" : "hidden";

// DefaultIfEmpty prints "-" when no panel is active.
string Shown(GameObject[] panels) => string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name).DefaultIfEmpty("-"));
