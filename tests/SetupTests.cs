using UnityEngine;
using Xunit;

public class SetupTests
{
    // The bar's height is the phone's bar fraction of 1920 with its aspect kept and its width
    // capped; it follows the content's scroll within its limits; SaveOffset stores its top edge.
    // A rect that reaches 1000 wide becomes 1000 by 460.
    [Fact]
    public void BarFollowsTheScrollWithinLimitsAndSavesItsOffset()
    {
        Session.Open("setup_scene");
        Assert.Contains("size (1920, 480)", Session.Show("HoloBackGround"));
        Assert.Contains("at (0, -624) size (1000, 460)", Session.Show("HoloBar"));
        Session.Run("scroll ScrollRect 0 -500", "wait 4");
        float moved = GameObject.Find("ScrollContent").transform.localPosition.y;
        Assert.InRange(moved, -260, -240);
        Assert.Equal(-624 + moved, GameObject.Find("HoloBar").transform.localPosition.y, 2);
        Assert.Equal(-624 + moved, GameObject.Find("TextObj").transform.localPosition.y, 2);
        Session.Run("scroll ScrollRect 0 -4000", "wait 4");
        Assert.Contains("at (0, -1680)", Session.Show("HoloBar"));
        Assert.Contains("Relative offset 0.7552083", Session.Run("call HoloBar SaveOffset"));
        Assert.Equal(0.7552083f, ApplicationModel.Instance.GetVideoOffset(), 5);
        Session.Run("scroll ScrollRect 0 4000", "wait 4");
        Assert.Contains("at (0, -624)", Session.Show("HoloBar"));
    }
}

public class MainMenuTests
{
    // Hovered sprite on enter, normal on exit and on release, only while interactable.
    [Fact]
    public void ButtonSpritesFollowThePointer()
    {
        Session.Open("main_scene");
        Session.Run("pointer btn_scan enter");
        Assert.Contains("sprite button_hovered", Session.Show("btn_scan"));
        Session.Run("pointer btn_scan exit");
        Assert.Contains("sprite button_normal", Session.Show("btn_scan"));
        Session.Run("pointer btn_scan enter", "pointer btn_scan up");
        Assert.Contains("sprite button_normal", Session.Show("btn_scan"));
        GameObject.Find("btn_scan").GetComponent<UnityEngine.UI.Button>().interactable = false;
        Session.Run("pointer btn_scan enter");
        Assert.Contains("sprite button_normal", Session.Show("btn_scan"));
    }
}

public class RestartTests
{
    // Unlocked shells, their count, the video offset and the set-up flag are there
    // after a restart.
    [Fact]
    public void ProgressSurvivesARestart()
    {
        string data = System.IO.Path.Combine(Session.DataFolder, "restart");
        string[] start = { "wait 12.5", "call script_object SetStartScan true", "call script_object InitiateScan", "wait 0.1" };
        string first = Session.RunProgram(data, start[0], start[1], start[2], start[3], "call HoloBar SetDoNotRemindFlag",
            "call HoloBar SaveOffset", "call script_object GoToScene collection_scene", "wait 0.1", "track shell_07", "wait 10.5");
        Assert.Contains("scene setup_scene", first);
        Assert.Contains("VideoActivity plays deathstar_m.mp4 from offset 0.2052", first);
        string second = Session.RunProgram(data, start[0], start[1], start[2], start[3], "call script_object EnableCollectionCanvas",
            "show txt_counter", "call script_object OverrideVideoIndex 7", "call script_object GoToScene video_scene", "wait 0.1");
        Assert.DoesNotContain("scene setup_scene", second);
        Assert.Contains("txt_counter text \"01\"", second);
        Assert.Contains("VideoActivity plays deathstar_m.mp4 from offset 0.2052", second);
    }
}
