using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionTests
{
    // The collection opens, as first drawn, on the collection canvas unless StartScan; the two
    // switch; the counter shows the unlocked count on two digits.
    [Fact]
    public void CanvasesSwitchAndTheCounterShowsTheCount()
    {
        Session.Open("main_scene", 1, 2, 3, 4, 5, 6, 7);
        string shown = Session.Run("call script_object GoToScene collection_scene", "show");
        Assert.Contains("CanvasCollection canvas on", shown);
        Assert.Contains("CanvasScan canvas off", shown);
        Assert.Contains("CanvasLicense canvas off", shown);
        Assert.Contains("txt_counter text \"07\"", shown);
        Assert.Contains("txt_index text \"01\"", shown);
        Assert.Equal(7, shown.Split('\n').Count(line => line.TrimStart().StartsWith("image")));
        Session.Run("call script_object EnableScanCanvas");
        Assert.Contains("canvas off", Session.Show("CanvasCollection"));
        Assert.Contains("canvas on", Session.Show("CanvasScan"));
        for (int i = 7; i < 12; i++)
        {
            ApplicationModel.Instance.UpdateUnlockedShellList(i, true);
        }
        Session.Run("call script_object EnableCollectionCanvas");
        Assert.Contains("canvas on", Session.Show("CanvasCollection"));
        Assert.Contains("text \"12\"", Session.Show("txt_counter"));
    }

    // A flick moves the carousel with wrap-around at both ends; the focused shell's number,
    // texture, faction icon and video button follow, and that image eases back to the centre;
    // side images are smaller and dimmed.
    [Fact]
    public void FlickMovesTheCarouselAndTheFocusFollows()
    {
        Session.Open("collection_scene", 1, 2, 5, 35, 36);
        Assert.Contains("text \"01\"", Session.Show("txt_index"));
        Assert.Contains("texture Rebel", Session.Show("img_faction"));
        Assert.Contains("texture shell_1 colour (1, 1, 1, 1) at (0, 0) size (645, 645) scale 1", Session.Show(Session.Focused.name));
        Assert.Contains("texture shell_2 colour (0.5, 0.5, 0.5, 1) at (150, 0) size (645, 645) scale 0.93", Session.Show("image1"));
        Session.Run("scroll scroll 600", "wait 3");
        Assert.Contains("text \"36\"", Session.Show("txt_index"));
        Assert.Contains("texture Empire", Session.Show("img_faction"));
        Assert.Contains("button on", Session.Show("btn_video"));
        Assert.Equal(36, ApplicationModel.videoIndex);
        Session.Run("wait 30");
        Assert.InRange(Session.Focused.transform.localPosition.x, -5f, 5f);
        Session.Run("scroll scroll -2500", "wait 3");
        Assert.Contains("text \"04\"", Session.Show("txt_index"));
        Assert.Contains("texture default_shell", Session.Show(Session.Focused.name));
        Assert.Contains("texture Icon_NotOwned", Session.Show("img_faction"));
        Assert.Contains("button off", Session.Show("btn_video"));
        Assert.Contains("image-3 texture shell_5", Session.Run("show content"));
    }

    // The older carousel keeps to the model's 36 shells, one-based as on screen: it starts, wraps
    // past 36 to 34 and gives the focused shell's video.
    [Fact]
    public void OlderCarouselKeepsToTheModelsShells()
    {
        Session.Open("collection_scene", 34, 36);
        ContentScroller scroller = new GameObject("old").AddComponent<ContentScroller>();
        scroller.scroller = GameObject.Find("scroll").GetComponent<ScrollRect>();
        scroller.indexText = new GameObject("old_index").AddComponent<Text>();
        scroller.videoButton = new GameObject("old_video").AddComponent<Button>();
        float[] places = { 400, 1200, -1200, 0 };
        RawImage[] images = places.Select(x => new GameObject("old" + x).AddComponent<RawImage>()).ToArray();
        for (int i = 0; i < 4; i++)
        {
            images[i].rectTransform.anchoredPosition = new Vector2(places[i], 0);
        }
        scroller.image0 = images[0];
        scroller.image1 = images[1];
        scroller.image2 = images[2];
        scroller.image3 = images[3];
        Assert.DoesNotContain("Exception", Session.Run("wait 1"));
        Assert.Equal("shell_34", images[1].texture.name);
        Assert.Equal("36", scroller.indexText.text);
        Assert.Equal(36, ApplicationModel.videoIndex);
    }

    // A click flips the focused unlocked shell to its back and again to its front; a locked
    // one does not flip.
    [Fact]
    public void ClickFlipsTheFocusedUnlockedShell()
    {
        Session.Open("collection_scene", 1);
        Session.Run("pointer image0 click", "wait 1.5");
        Assert.Contains("texture shell_1_back", Session.Show("image0"));
        Assert.Contains("turn 0", Session.Show("image0"));
        Session.Run("pointer image0 click", "wait 1.5");
        Assert.Contains("texture shell_1 ", Session.Show("image0"));
        Session.Run("pointer image1 click", "wait 1.5");
        Assert.Contains("texture default_shell", Session.Show("image1"));
    }

    // Continuous autofocus when the camera starts and on resume; a touch triggers a focus.
    [Fact]
    public void CameraFocusFollowsStartTouchAndResume()
    {
        Assert.Contains("Focus mode FOCUS_MODE_CONTINUOUSAUTO", Session.Open("collection_scene"));
        Assert.Contains("Focus mode FOCUS_MODE_TRIGGERAUTO", Session.Run("touch"));
        Assert.DoesNotContain("Focus mode", Session.Run("pause"));
        Assert.Contains("Focus mode FOCUS_MODE_CONTINUOUSAUTO", Session.Run("resume"));
    }

    // The first spin of the day unlocks a shell, scrolls to it and flips it in; the button is
    // disabled and another spin that day does nothing; ClosePanel hides the try-again panel.
    [Fact]
    public void DailySpinUnlocksOneShellADay()
    {
        PlayerPrefs.SetInt("LastAttempt", 0);
        Session.Open("collection_scene");
        Session.Run("call content SpinShell");
        Assert.Equal(1, ApplicationModel.NumberOfUnlockedShells);
        Assert.Contains("button off", Session.Show("btn_spin"));
        int shell = 1;
        while (!ApplicationModel.Instance.IsShellUnlocked(shell - 1))
        {
            shell++;
        }
        Session.Run("wait 60");
        Assert.Contains("text \"" + shell.ToString("00") + "\"", Session.Show("txt_index"));
        Assert.Contains("texture shell_" + shell + " ", Session.Show(Session.Focused.name));
        Session.Open("collection_scene", shell);
        Session.Run("call content SpinShell");
        Assert.Equal(1, ApplicationModel.NumberOfUnlockedShells);
        Session.Run("call content ClosePanel");
        Assert.Contains("TryAgainPanel (inactive)", Session.Show("TryAgainPanel"));
    }

    // The unlock animation takes the short way round, here down from 01 through 36 to 30.
    [Fact]
    public void UnlockAnimationTakesTheShortWayRound()
    {
        Session.Open("collection_scene", 1);
        Session.Run("call content PlayNewUnlockedShell 30", "wait 4");
        Assert.Contains("text \"36\"", Session.Show("txt_index"));
        Session.Run("wait 20");
        Assert.Contains("text \"30\"", Session.Show("txt_index"));
    }

    // A sighted video card unlocks its shell and goes to the countdown; another card opens the
    // collection and plays its unlock; each target carries its model.
    [Fact]
    public void SightedCardsUnlockTheirShells()
    {
        Session.Open("main_scene");
        Session.Run("call script_object SetStartScan true", "call script_object GoToScene collection_scene", "wait 0.1");
        Assert.Equal("05(Clone)", GameObject.Find("05").transform.GetChild(0).name);
        Assert.Equal("03(Clone)", GameObject.Find("03_B").transform.GetChild(0).name);
        Session.Run("track shell_02", "wait 4");
        Assert.True(ApplicationModel.Instance.IsShellUnlocked(1));
        Assert.Contains("canvas on", Session.Show("CanvasCollection"));
        Assert.Contains("text \"02\"", Session.Show("txt_index"));
        Session.Run("call script_object EnableScanCanvas", "track shell_05");
        Assert.True(ApplicationModel.Instance.IsShellUnlocked(4));
        Assert.Equal(5, ApplicationModel.videoIndex);
        Assert.Equal("countdown_scene", Session.Scene);
    }

    // A card sighted while the scan canvas is off waits for ForceScan; ForceScan with nothing
    // pending does nothing; the number is the one after the first underscore, 0 when it is none.
    [Fact]
    public void SightingWithoutTheScanCanvasWaitsForForceScan()
    {
        Session.Open("collection_scene");
        GameObject card = new GameObject("card");
        card.AddComponent<Vuforia.TrackableBehaviour>().TrackableName = "shell_B";
        card.AddComponent<DefaultTrackableEventHandler>();
        Assert.Contains("Shell found: 0", Session.Run("call script_object ForceScan", "track shell_B"));
        Session.Run("track shell_03_B");
        Assert.Equal(0, ApplicationModel.NumberOfUnlockedShells);
        Session.Run("call script_object ForceScan");
        Assert.True(ApplicationModel.Instance.IsShellUnlocked(2));
        Assert.Equal(1, ApplicationModel.NumberOfUnlockedShells);
    }

    // Once the collection scene is left, a sighting no longer reaches its ShellTracker.
    [Fact]
    public void LeavingTheCollectionDropsTheListener()
    {
        Session.Open("main_scene");
        Session.Run("call script_object SetStartScan true", "call script_object GoToScene collection_scene", "wait 0.1");
        Vuforia.TrackableBehaviour target = GameObject.Find("02").GetComponent<Vuforia.TrackableBehaviour>();
        Session.Run("call script_object GoToScene techinstructions_scene");
        Session.Run("wait 0.02");
        Assert.DoesNotContain("Shell found", Session.Capture(() => target.SetStatus(Vuforia.TrackableBehaviour.Status.TRACKED)));
    }

    // The dataset pair is copied into QCAR under the persistent data folder.
    [Fact]
    public void DatasetIsCopiedToPersistentData()
    {
        string log = Session.Open("collection_scene") + Session.Run("wait 0.1");
        Assert.Contains("wwwDat succesfully loaded22", log);
        Assert.Contains("XMLset exisits: True", log);
        Assert.Contains("Dataset exisits: True", log);
        Assert.True(File.Exists(Path.Combine(Session.DataFolder, "QCAR", "CosmicShellsZalnovio.xml")));
    }

    // The licence canvas is hidden at start and shown and hidden on request.
    [Fact]
    public void LicenceCanvasShowsAndHides()
    {
        Session.Open("collection_scene");
        Assert.Contains("canvas off", Session.Show("CanvasLicense"));
        Session.Run("call script_object EnableLicenseCanvas");
        Assert.Contains("canvas on", Session.Show("CanvasLicense"));
        Session.Run("call script_object DisableLicenseCanvas");
        Assert.Contains("canvas off", Session.Show("CanvasLicense"));
    }

    // The back button's sprite follows GetFocus and LooseFocus.
    [Fact]
    public void BackButtonSwapsSprites()
    {
        Session.Open("collection_scene");
        Session.Run("call btn_back GetFocus");
        Assert.Contains("sprite button_hovered", Session.Show("btn_back"));
        Session.Run("call btn_back LooseFocus");
        Assert.Contains("sprite button_normal", Session.Show("btn_back"));
    }

    // Every debug read-out shows the last card and point count.
    [Fact]
    public void DebugReadOutShowsTheLastValues()
    {
        Session.Open("collection_scene");
        Session.Run("call txt_debug UpdateDebugHud 3 42");
        Assert.Contains("text \"found card: 3 ammount of points: 42\"", Session.Show("txt_debug"));
    }
}
