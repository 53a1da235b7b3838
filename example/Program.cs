/*
 * Runs the game from the console. It registers the scenes, loads build index 0 and then reads each
 * input line as a command: queue a key press or release, send a trigger message or a button
 * message, or step a number of frames. After every line it prints the active scene and the state
 * of each listed object that exists. The loop ends when input runs out or the quitting event
 * fires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the host's part: lays out the scenes, reads one command a line from standard input and
// prints what a player would see after each.
string[] shown = { "Menu", "Start", "Quote", "Square", "StartOverlay", "Player", "Hills", "Mountains", "Cloud",
    "RedPickup", "GreenPickup", "BluePickup", "DarkPickup", "LightPickup", "Poem", "Again" };
bool quit = false;
// Application.Quit raises this event, so a script that quits ends both the loop and any frame
// stepping below.
Application.quitting += () => quit = true;
Scenes.Register();
Engine.Load(0);
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    switch (words[0])
    {
        // Enum.Parse ignores case, so "press space" works, but the key only counts as pressed once
        // the next frame is stepped, e.g. "press space" followed by "1".
        case "press": Input.Press(Enum.Parse<KeyCode>(words[1], true)); break;
        case "release": Input.Release(Enum.Parse<KeyCode>(words[1], true)); break;
        case "touch":
            GameObject.Find(words[1])?.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<Collider2D>());
            break;
        case "click": GameObject.Find("PlayAgain")?.SendMessage(words[1]); break;
        default:
            // A first word that is not a number leaves frames at 0, so the line only reprints the
            // state.
            int.TryParse(words[0], out var frames);
            for (; frames > 0 && !quit; frames--)
                Engine.Frame();
            break;
    }
    Console.WriteLine($"[{Engine.activeScene}]");
    foreach (var name in shown)
    {
        var gameObject = GameObject.Find(name);
        if (gameObject == null)
            continue;
        var text = gameObject.GetComponent<Text>();
        if (text != null)
            Console.WriteLine($"  {name}: \"{text.text}\" alpha {text.color.a:0.##}");
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        var position = gameObject.transform.position;
        if (sprite != null)
            Console.WriteLine($"  {name}: colour ({sprite.color.r:0.##}, {sprite.color.g:0.##}, {sprite.color.b:0.##}, {sprite.color.a:0.##}) at ({position.x:0.##}, {position.y:0.##})");
        var player = gameObject.GetComponent<Player>();
        if (player != null)
            Console.WriteLine($"  speed {player.velocity.x:0.##}, height {position.y - player.groundHeight:0.##}, distance {player.distance:0.##}, music volume {player.music.volume:0.##}");
    }
}
if (quit)
    Console.WriteLine("The application quits.");
