// The host's part: starts the engine stand-in, adds the game's start class to a new object, as
// the first scene would, runs frames and turns typed commands into frames and input.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    static void Main()
    {
        // When set and non-empty, GAME_MORE_URL and GAME_UPDATE_URL replace GameManager's
        // MoreGameURL and updataURL before the start object exists; otherwise GameManager keeps
        // its own values.
        string moreUrl = Environment.GetEnvironmentVariable("GAME_MORE_URL");
        string updateUrl = Environment.GetEnvironmentVariable("GAME_UPDATE_URL");
        if (!string.IsNullOrEmpty(moreUrl)) GameManager.MoreGameURL = moreUrl;
        if (!string.IsNullOrEmpty(updateUrl)) GameManager.updataURL = updateUrl;

        // AddComponent runs gameStart's Awake, which queues the first scene load. Wait(1f) then
        // runs 30 frames at the default rate, so queued loads have happened before the first
        // command is read.
        new GameObject("gameStart").AddComponent<gameStart>();
        Host.Wait(1f);

        string line;
        // The loop ends on "quit", when Application.Quit has set QuitRequested, or at end of
        // input.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // A line splits at its first space, so "click Canvas_ui/Root/x" gives command "click"
            // and rest "Canvas_ui/Root/x"; a line with no space is all command with an empty rest.
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "click":
                    Host.Click(rest);
                    break;
                case "slide":
                    // The value is the last word, so the path may contain spaces: "slide a b/c
                    // 0.5" slides "a b/c" to 0.5. last > 0 requires a non-empty path, and the
                    // invariant culture makes "0.5" parse on any system locale.
                    int last = rest.LastIndexOf(' ');
                    if (last > 0 && float.TryParse(rest.Substring(last + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                        Host.Slide(rest.Substring(0, last), value);
                    else Console.WriteLine("usage: slide PATH VALUE");
                    break;
                case "wait":
                    if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Host.Wait(seconds);
                    else Console.WriteLine("usage: wait SECONDS");
                    break;
                case "show":
                    Console.Write(Host.Show());
                    break;
                case "quit":
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: click PATH | slide PATH VALUE | wait SECONDS | show | quit");
                    break;
            }
        }
    }
}
