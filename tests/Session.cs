using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Drives the host's own scenes with the host's own commands, as a user's session, and returns
// what the program printed. Settings point at a temporary folder.
public static class Session
{
    public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "shell-tests-" + Guid.NewGuid().ToString("N"));
    public static readonly string ObbFolder = Path.Combine(DataFolder, "obb");

    static Session()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Directory.CreateDirectory(ObbFolder);
        File.WriteAllBytes(Path.Combine(ObbFolder, "main.1.obb"), new byte[0]);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataFolder);
    }

    public static string Start(bool withObb = true)
    {
        Environment.SetEnvironmentVariable("EXPANSION_FILE_PATH", withObb ? ObbFolder : null);
        return Capture(() => Commands.Start());
    }

    public static string Run(params string[] lines)
    {
        return Capture(() => Array.ForEach(lines, line => Commands.Run(line)));
    }

    // Goes to a scene as the buttons do, from the main menu, with these shells (one-based) unlocked.
    public static string Open(string scene, params int[] unlocked)
    {
        for (int i = 0; i < ApplicationModel.NumberOfShells; i++)
        {
            ApplicationModel.Instance.UpdateUnlockedShellList(i, unlocked.Contains(i + 1));
        }
        if (!GameObject.Find("script_object") || !GameObject.Find("script_object").GetComponent<NextSceneAction>())
        {
            Start();
            Run("wait 12.5");
        }
        return Run("call script_object GoToScene main_scene", "call script_object GoToScene " + scene, "wait 0.1");
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    // The show line of one object.
    public static string Show(string name)
    {
        return Run("show " + name).Split('\n')[0];
    }

    // The carousel image nearest the centre, the focused one.
    public static GameObject Focused
    {
        get { return EngineLoop.Objects.Where(o => o.name.StartsWith("image")).OrderBy(o => Math.Abs(o.transform.localPosition.x)).First(); }
    }

    // Runs the host program as its own process over a data folder, without the expansion file when
    // there is none.
    public static string RunProgram(string dataFolder, params string[] lines)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        info.Environment["PERSISTENT_DATA_PATH"] = dataFolder ?? DataFolder;
        info.Environment["EXPANSION_FILE_PATH"] = dataFolder == null ? "" : ObbFolder;
        using (Process process = Process.Start(info))
        {
            process.StandardInput.Write(string.Join("\n", lines) + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
