/*
 * Replacement for the expansion file (OBB) downloader plug-in: the expansion folder comes from the
 * setting EXPANSION_FILE_PATH, and the main file is a main.*.obb in it.
 */
using System;
using System.IO;
using System.Linq;

public class GooglePlayDownloader
{
    // Null when the setting is not given.
    public static string GetExpansionFilePath()
    {
        string path = Environment.GetEnvironmentVariable("EXPANSION_FILE_PATH");
        return string.IsNullOrEmpty(path) ? null : path;
    }

    // The path of the main expansion file in the folder, or null.
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (!Directory.Exists(expansionFilePath))
        {
            return null;
        }
        return Directory.GetFiles(expansionFilePath, "main.*.obb").FirstOrDefault();
    }
}
