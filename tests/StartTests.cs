using Xunit;

public class StartTests
{
    // Without the expansion file the error box shows, the panel a second later, the back key
    // leaves it as it is, and QuitApp ends the program.
    [Fact]
    public void MissingExpansionFileShowsTheErrorAndQuits()
    {
        string log = Session.RunProgram(null, "wait 0.5", "show ErrorBox", "show Panel", "wait 0.6", "show Panel",
            "key escape", "show ErrorBox", "call oob_check QuitApp", "show ErrorBox");
        Assert.Contains("ErrorBox at", log);
        Assert.Contains("Panel (inactive) at", log);
        Assert.Contains("Panel at", log);
        Assert.DoesNotContain("scene splash1_scene", log);
        Assert.DoesNotContain("Exception", log);
        Assert.EndsWith("Application.Quit\n", log);
    }
}

public class SplashTests
{
    // With the expansion file the game goes on to splash1_scene; each splash scene moves
    // on after 4 s, up to the main menu.
    [Fact]
    public void SplashScenesChainToTheMainMenu()
    {
        Session.Start();
        Assert.Contains("scene splash1_scene", Session.Run("wait 0.02"));
        Assert.DoesNotContain("scene", Session.Run("wait 3.9"));
        Assert.Contains("scene splash2_scene", Session.Run("wait 0.2"));
        Assert.Contains("scene splash3_scene", Session.Run("wait 4.1"));
        Assert.Contains("scene main_scene", Session.Run("wait 4.1"));
        UnityEngine.SceneManagement.SceneManager.LoadScene("splash0_scene");
        Assert.Contains("scene splash1_scene", Session.Run("wait 4.2"));
    }

    // The logo fades in from clear after its delay, with a quadratic ease, and starts playing.
    [Fact]
    public void LogoFadesInAfterItsDelay()
    {
        Session.Start();
        Session.Run("wait 0.02", "wait 0.3");
        Assert.Contains("colour (1, 1, 1, 0)", Session.Show("logo"));
        Assert.False(UnityEngine.GameObject.Find("logo").GetComponent<UnityEngine.Animator>().GetBool("StartPlay"));
        Session.Run("wait 1.2");
        Assert.Contains("colour (1, 1, 1, 0.25)", Session.Show("logo"));
        Assert.True(UnityEngine.GameObject.Find("logo").GetComponent<UnityEngine.Animator>().GetBool("StartPlay"));
    }

    // The second splash's logo sways sideways.
    [Fact]
    public void LogoSways()
    {
        Session.Start();
        Session.Run("wait 4.1");
        Assert.Equal("splash2_scene", Session.Scene);
        Session.Run("wait 0.2");
        Assert.NotEqual(0f, UnityEngine.GameObject.Find("logo").transform.localPosition.x);
    }

    // The clip plays after the wait, again after the state's length plus the wait, and
    // pauses when the state ends with the scene.
    [Fact]
    public void StateSoundPlaysRepeatsAndPauses()
    {
        Session.Start();
        Session.Run("wait 0.02");
        Assert.DoesNotContain("plays", Session.Run("wait 0.45"));
        Assert.Contains("AudioSource plays logo_sound", Session.Run("wait 0.1"));
        Assert.DoesNotContain("plays", Session.Run("wait 2.4"));
        Assert.Contains("AudioSource plays logo_sound", Session.Run("wait 0.1"));
        Assert.Contains("AudioSource pauses logo_sound", Session.Run("wait 1"));
    }
}
