/*
 * Keeps app-wide state in one eagerly created instance: a per-shell unlock flag loaded from and
 * saved to PlayerPrefs under one key per shell, the saved video offset, the setup-screen flag and
 * a stack of scene names for back navigation. Unlock flags are indexed from 0, so shell number n
 * is asked for as n-1. Every flag change recounts the unlocked shells and saves all flags at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class ApplicationModel
{
    public static readonly bool IS_360_DEMO = false;

    public static readonly bool IS_SPLIT_APK = true;

    /// <summary>
    /// The field initializer creates this before the static constructor runs; the static
    /// constructor then calls init, by which time NumberOfShells is also set, so the load loop sees
    /// 36.
    /// </summary>
    private static readonly ApplicationModel instance = new ApplicationModel();
    public static readonly int NumberOfShells = 36;

    public static int videoIndex = 0;
    public static int NumberOfUnlockedShells;
    public static bool StartScan = false;

    public static int CameraWidth = 0;
    public static int CameraHeight = 0;

    private Stack<string> _sceneStack;
    private List<bool> _unlockedShellList;

    private ApplicationModel() { }

    public static ApplicationModel Instance
    {
        get
        {
            return instance;
        }
    }

    static ApplicationModel()
    {
        instance.init();
    }

    private void init()
    {
        _unlockedShellList = new List<bool>(NumberOfShells);
        _sceneStack = new Stack<string>();
        LoadPlayerPrefs();
        if (IS_360_DEMO)
        {
            UpdateUnlockedShellList(26, true);
            UpdateUnlockedShellList(27, true);
        }
    }

    public void UpdateUnlockedShellList(int index, bool value)
    {
        _unlockedShellList[index] = value;
        // Recounts the whole list rather than adding one, so unlocking an already-unlocked shell
        // leaves the count unchanged.
        NumberOfUnlockedShells = _unlockedShellList.FindAll(x => x == true).Count;
        SavePlayerPrefs();
    }

    public bool IsShellUnlocked(int shellIndex)
    {
        return _unlockedShellList[shellIndex];
    }

    public bool IsVideoShell(int shellIndex)
    {
        return GameData.ShellIndexVideoList.IndexOf(shellIndex) != -1;
    }

    public void SavePlayerPrefs()
    {
        for (int i = 0; i < NumberOfShells; i++)
        {
            PlayerPrefs.SetInt("UnlockedShell" + i, _unlockedShellList[i] ? 1 : 0);
        }
        PlayerPrefs.Save();
    }

    private void LoadPlayerPrefs()
    {

        for (int i = 0; i < NumberOfShells; i++)
        {
            // A key that was never saved reads as 0, so shells start locked; each 1 also raises
            // the static count from its default of 0.
            if (PlayerPrefs.GetInt("UnlockedShell" + i) == 1)
            {
                NumberOfUnlockedShells++;
                _unlockedShellList.Add(true);
            }
            else
            {
                _unlockedShellList.Add(false);
            }
        }

    }

    public void SaveVideoOffset(float videoOffset)
    {
        if (videoOffset < 0) return;
        PlayerPrefs.SetFloat("VideoOffset", videoOffset);
        PlayerPrefs.Save();
    }

    public float GetVideoOffset()
    {
        return PlayerPrefs.GetFloat("VideoOffset", 0f);
    }

    public void SetDisplaySetupScreenFlag(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt("DisplaySetupScreen", 1);
        }
        else
        {
            // Stored as -1 rather than 0 because the getter defaults to 1 when the key is missing,
            // so the setup screen shows until it is turned off.
            PlayerPrefs.SetInt("DisplaySetupScreen", -1);
        }
        PlayerPrefs.Save();
    }

    public bool GetDisplaySetupScreenFlag()
    {
        return PlayerPrefs.GetInt("DisplaySetupScreen", 1) != -1;
    }

    public void PushToSceneStack(string sceneName)
    {
        _sceneStack.Push(sceneName);
    }

    public string PopPreviousScene()
    {
        // An empty stack falls back to main_scene, so back navigation always has a target.
        return _sceneStack.Count > 0 ? _sceneStack.Pop() : "main_scene";
    }

    public string PeekPreviousScene()
    {
        return _sceneStack.Count > 0 ? _sceneStack.Peek() : String.Empty;
    }

    public string CleanSceneStack()
    {
        _sceneStack.Clear();
        return String.Empty;
    }

    public string GetShellVideoName(int shellIndex)
    {
        int index = GameData.ShellIndexVideoList.FindIndex(x => x == shellIndex);
        // A shell missing from the video index list gets the first video; otherwise its position
        // in ShellIndexVideoList picks the VideoList entry at the same position.
        if (index < 0) index = 0;
        return GameData.VideoList[index];
    }

    public void PrintShellList()
    {
        int index = 0;
        foreach (bool shell in _unlockedShellList)
        {
            index++;
            Debug.Log("Shell : " + index + "is: " + shell);
        }

    }
}
