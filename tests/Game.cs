// Starts the example host on a save file that the test writes, and runs its commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

class Game
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    public readonly Host host;

    // saveData is the JSON of the SaveData fields the test sets; noelGift says whether it was claimed.
    public Game(string saveData = "{}", bool noelGift = false)
    {
        File.WriteAllText(Path.Combine(folder, "save.json"), "{\"saveData\":" + saveData + ",\"noelGift\":" + noelGift.ToString().ToLower() + "}");
        Environment.SetEnvironmentVariable("SAVE_DIR", folder);
        host = new Host();
    }

    public static string Ago(double seconds) => DateTime.Now.AddSeconds(-seconds).ToString("o");

    public string Saved => File.ReadAllText(Path.Combine(folder, "save.json"));

    // Runs the commands and returns what `show` prints after them.
    public string Run(params string[] lines)
    {
        foreach (string line in lines)
            Assert.DoesNotContain("error", host.Run(line));
        return host.Run("show");
    }

    public static T Find<T>() where T : class => UnityEngine.Object.FindObjectOfType<T>(true);

    // Plays a match of the mode up to the fight, then ends it with the result.
    public string Fight(string mode, string result)
    {
        return Run("play " + mode + " 1 2", "wait 3.5", "fight " + result);
    }
}
