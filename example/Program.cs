// The start: builds the main scene and hosts the game on the console. A button's name taps it,
// "back" holds the back key, "home" sends the game to the background until the next line, an
// empty line lets time pass; the exit menu's yes or the end of input quits, and the game is saved.
using System.Diagnostics;
using UnityEngine;

const float frameLength = 1f / 32;

PlayerLoop.Reset();
Scene scene = new Scene();
Console.WriteLine("Buttons: " + scene.buttonNames + ". Type back for the back key, home for the home key, nothing to wait.");
PlayerLoop.Frame(0);
Console.WriteLine(scene.Screen());
Stopwatch clock = Stopwatch.StartNew();
double ran = 0;
string line;
while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
{
    // The time the player waited passes first.
    ran += PlayerLoop.Run((float)(clock.Elapsed.TotalSeconds - ran), frameLength);
    line = line.Trim();
    if (line == "back")
    {
        PlayerLoop.Frame(0, KeyCode.Escape);
    }
    else if (line == "home")
    {
        // No frames run in the background, where the system may kill the game (Ctrl+C here).
        PlayerLoop.Pause(true);
        Console.WriteLine("The game is in the background. Press Enter to come back.");
        Console.ReadLine();
        ran = clock.Elapsed.TotalSeconds;
        PlayerLoop.Pause(false);
    }
    else if (line != "")
    {
        string said = scene.Press(line);
        if (said != null)
        {
            Console.WriteLine(said);
        }
    }
    PlayerLoop.Frame(0);
    if (!PlayerLoop.quit)
    {
        Console.WriteLine("\n" + scene.Screen());
    }
}
if (!PlayerLoop.quit)
{
    PlayerLoop.Quit();
}
Console.WriteLine("The game has quit, and it is saved.");
