using UnityEngine;
using Xunit;

public class NavigationTests
{
    // The scan goes to the set-up screen until "don't remind me"; SetStartScan picks the canvas.
    [Fact]
    public void ScanEntryHonoursDoNotRemind()
    {
        ApplicationModel.Instance.SetDisplaySetupScreenFlag(true);
        Session.Open("main_scene");
        Session.Run("call script_object SetStartScan true", "call script_object InitiateScan");
        Assert.Equal("setup_scene", Session.Scene);
        Session.Run("call HoloBar SetDoNotRemindFlag", "call script_object GoToScene main_scene",
            "call script_object SetStartScan true", "call script_object InitiateScan", "wait 0.04");
        Assert.Equal("collection_scene", Session.Scene);
        Assert.Contains("canvas on", Session.Show("CanvasScan"));
    }

    // Scenes by name and by build index, each pushed; going back pops, main_scene when empty.
    [Fact]
    public void NavigationKeepsTheBackHistory()
    {
        Session.Open("setup_scene");
        Session.Run("call script_object GoToScene 10");
        Assert.Equal("techinstructions_scene", Session.Scene);
        Session.Run("call script_object GoToPreviousScene");
        Assert.Equal("setup_scene", Session.Scene);
        Session.Run("call script_object GoToPreviousScene", "call script_object GoToPreviousScene");
        Assert.Equal("main_scene", Session.Scene);
        Session.Run("call script_object OverrideVideoIndex 7");
        Assert.Equal(7, ApplicationModel.videoIndex);
        Assert.Contains("OpenURL http://localhost/", Session.Run("call script_object GoToURL http://localhost/"));
    }

    // Going to main_scene empties the history and clears StartScan.
    [Fact]
    public void MainSceneStartsAFreshHistory()
    {
        Session.Open("setup_scene");
        Session.Run("call script_object SetStartScan true", "call script_object GoToScene techinstructions_scene",
            "call script_object GoToScene main_scene");
        Assert.False(ApplicationModel.StartScan);
        Session.Run("call script_object GoToScene setup_scene", "call script_object GoToPreviousScene",
            "call script_object GoToPreviousScene");
        Assert.Equal("main_scene", Session.Scene);
        Assert.Equal("main_scene", ApplicationModel.Instance.PopPreviousScene());
    }

    // The back key goes to main_scene, but not in a splash scene.
    [Fact]
    public void BackKeyGoesToTheMainMenuOutsideSplashes()
    {
        Session.Open("techinstructions_scene");
        Session.Run("key escape", "wait 0.02");
        Assert.Equal("main_scene", Session.Scene);
        Session.Start();
        Session.Run("wait 0.1", "key escape", "wait 0.02");
        Assert.Equal("splash1_scene", Session.Scene);
    }

    // Countdown and video scenes are not pushed, so going back skips them.
    [Fact]
    public void CountdownAndVideoAreNotInTheHistory()
    {
        Session.Open("setup_scene");
        Session.Run("call script_object GoToScene countdown_scene", "call script_object GoToScene techinstructions_scene",
            "call script_object GoToPreviousScene");
        Assert.Equal("setup_scene", Session.Scene);
    }

    // The text counts down floored from 9, then the video scene loads.
    [Fact]
    public void CountdownCountsDownToTheVideo()
    {
        Session.Open("countdown_scene");
        Assert.Contains("text \"9\"", Session.Show("txt_countdown"));
        Session.Run("wait 9");
        Assert.Contains("text \"0\"", Session.Show("txt_countdown"));
        Assert.Contains("scene video_scene", Session.Run("wait 0.8"));
    }

    // Return clears the video and goes back to the collection if it came before, else the menu.
    [Fact]
    public void CountdownReturnGoesBack()
    {
        Session.Open("collection_scene");
        Session.Run("call script_object OverrideVideoIndex 5", "call script_object GoToScene countdown_scene",
            "wait 0.04", "call script_object Return");
        Assert.Equal("collection_scene", Session.Scene);
        Assert.Equal(0, ApplicationModel.videoIndex);
        Session.Run("call script_object GoToScene setup_scene", "call script_object GoToScene countdown_scene",
            "wait 0.04", "call script_object Return");
        Assert.Equal("main_scene", Session.Scene);
    }

    // A shell's video plays from the saved offset, then back to the collection; the canvas
    // size change is logged.
    [Fact]
    public void ShellVideoIsHandedToThePhone()
    {
        ApplicationModel.Instance.SaveVideoOffset(0.25f);
        Session.Open("collection_scene");
        string log = Session.Run("call script_object OverrideVideoIndex 36", "call script_object GoToScene video_scene", "wait 0.04");
        Assert.Contains("Orientation changed in Unity", log);
        Assert.Contains("VideoActivity plays atst_m.mp4 from offset 0.25 (split apk True)", log);
        Assert.Equal("collection_scene", Session.Scene);
        Assert.Equal(0, ApplicationModel.videoIndex);
    }

    // Index 0 plays the instructions from 0, below 0 the AR instructions from the offset; both
    // close to the technical instructions.
    [Fact]
    public void InstructionVideosCloseToTechnicalInstructions()
    {
        ApplicationModel.Instance.SaveVideoOffset(0.5f);
        Session.Open("main_scene");
        Assert.Contains("plays instructions.mp4 from offset 0 ", Session.Run("call script_object GoToScene video_scene", "wait 0.04"));
        Assert.Equal("techinstructions_scene", Session.Scene);
        Assert.Contains("plays instructionsar.mp4 from offset 0.5 ", Session.Run("call script_object OverrideVideoIndex -1",
            "call script_object GoToScene video_scene", "wait 0.04"));
        Assert.Equal("techinstructions_scene", Session.Scene);
    }

    // VideoIsDoneCall closes the video scene again on the next frame.
    [Fact]
    public void VideoDoneCallClosesOnTheNextFrame()
    {
        Session.Open("main_scene");
        PlayVideo.VideoIsDoneCall();
        Session.Run("call script_object OverrideVideoIndex 5", "call script_object GoToScene video_scene", "wait 0.04");
        Assert.False(PlayVideo.IsVideoDone);
        Assert.Equal("techinstructions_scene", Session.Scene);
    }
}
