using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program from its start, as a player does: started afresh in the test's own empty folder
/// (so with no saved values, unless the test saves some first) and fed commands on standard input.
/// </summary>
public abstract class Player
{
    readonly string folder = Directory.CreateTempSubdirectory("boxing").FullName;

    /// <summary>What the start printed, then what each command printed, its echo first.</summary>
    protected string[] Play (params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Game.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = folder
        };
        using (Process game = Process.Start(start))
        {
            game.StandardInput.Write(string.Join("\n", commands) + "\n");
            game.StandardInput.Close();
            string output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            Assert.DoesNotContain("Exception", output);
            return ("\n" + output).Split("\n> ");
        }
    }

    /// <summary>A fight from the versus menu, ended by "win", "lose" or either with a round.</summary>
    protected static string[] Fight (string end)
    {
        return new[] { "send nextMatchButtonClicked", "wait 4", end };
    }

    /// <summary>Map levels 1 to n won from the main menu, and back to it.</summary>
    protected static string[] MapWins (int levels)
    {
        List<string> commands = new List<string>();
        for (int level = 1; level <= levels; level++)
        {
            commands.AddRange(new[] { "send quickStartButtonClicked", "level " + level });
            commands.AddRange(Fight("win"));
            commands.Add("key Escape");
        }
        return commands.ToArray();
    }

    protected void Save (string values)
    {
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"), values);
    }

    protected string Saved (string key)
    {
        string value;
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(folder, "PlayerPrefs.json"))).TryGetValue(key, out value) ? value : null;
    }
}
