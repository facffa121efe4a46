/*
 * The scenes in build order, each with the objects, components and field values that the scripts
 * look up by name, take from their own object or need in public fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Each builder runs inside EngineLoop.LoadNow after the old objects are destroyed. It creates
/// objects and fills fields before StartNew runs their Start, so every reference a script reads in
/// Start is already set.
/// </summary>
public static class Scenes
{
    public static string StartScene
    {
        // Read each time the property is used, so the start scene follows
        // ApplicationModel.IS_SPLIT_APK at the moment Start runs.
        get { return ApplicationModel.IS_SPLIT_APK ? "oobcheck_scene" : "splash0_scene"; }
    }

    /// <summary>
    /// The order of registration is the build order that LoadScene(int) indexes: 0 is
    /// oobcheck_scene and 5 is main_scene, so LoadScene(5) loads the main menu. Keep it if scripts
    /// load scenes by number.
    /// </summary>
    public static void Register()
    {
        EngineLoop.RegisterScene("oobcheck_scene", OobCheck);
        EngineLoop.RegisterScene("splash0_scene", Splash0);
        EngineLoop.RegisterScene("splash1_scene", Splash1);
        EngineLoop.RegisterScene("splash2_scene", Splash2);
        EngineLoop.RegisterScene("splash3_scene", () => Make("script_object").AddComponent<LoadMainTimedAction>());
        EngineLoop.RegisterScene("main_scene", MainMenu);
        EngineLoop.RegisterScene("setup_scene", Setup);
        EngineLoop.RegisterScene("collection_scene", Collection);
        EngineLoop.RegisterScene("countdown_scene", Countdown);
        EngineLoop.RegisterScene("video_scene", Video);
        EngineLoop.RegisterScene("techinstructions_scene", () => Make("script_object").AddComponent<NextSceneAction>());
    }

    /// <summary>
    /// A null parent makes a root, which show lists at the top level. With active false, the
    /// object's behaviours do not Start until it is activated, because StartNew needs
    /// isActiveAndEnabled.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent == null ? null : parent.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Sets only the anchored position and the size; the anchors stay as they were.
    /// </summary>
    private static RectTransform Rect(GameObject gameObject, float x, float y, float width, float height)
    {
        RectTransform rect = (RectTransform)gameObject.transform;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(width, height);
        return rect;
    }

    private static void OobCheck()
    {
        GameObject script = Make("oob_check");
        // The error box and the panel are inactive roots that reach the scripts through fields,
        // not by name lookup.
        script.AddComponent<OOBCheck>().ErrorBox = Make("ErrorBox", null, false);
        script.AddComponent<oobCheckHelper>().Panel = Make("Panel", null, false);
        Make("input_handler").AddComponent<InputHandler>();
    }

    private static void Splash0()
    {
        Make("script_object").AddComponent<LoadSplash1TimedAction>();
        Make("input_handler").AddComponent<InputHandler>();
    }

    private static void Splash1()
    {
        Make("script_object").AddComponent<LoadSplash2TimedAction>();
        GameObject logo = Make("logo");
        logo.AddComponent<Image>();
        Animator animator = logo.AddComponent<Animator>();
        // Two seconds, which the behaviours receive as AnimatorStateInfo.length; the PlaySound
        // behaviour gets OnStateEnter on the animator's first frame.
        animator.StateLength = 2f;
        animator.StateBehaviours.Add(new PlaySound { clip = new AudioClip { name = "logo_sound" }, WaitTIme = 0.5f });
        FadeInImage fade = logo.AddComponent<FadeInImage>();
        fade.FadeIndelay = 0.5f;
        fade.FadeDuration = 2f;
        fade.PlayOnFadedIn = true;
    }

    private static void Splash2()
    {
        Make("script_object").AddComponent<LoadSplash3TimedAction>();
        GameObject logo = Make("logo");
        logo.AddComponent<Image>();
        logo.AddComponent<MoveElement>();
    }

    private static void MainMenu()
    {
        GameObject script = Make("script_object");
        script.AddComponent<NextSceneAction>();
        script.AddComponent<MainMenuLoadHelper>();
        script.AddComponent<InitScanHelper>();
        Button("btn_scan");
        Button("btn_collection");
    }

    /// <summary>
    /// The Image starts with the same sprite that NormalTexture holds. If Resources has no
    /// button_normal file, Load gives null and show prints "sprite none".
    /// </summary>
    private static void Button(string name)
    {
        GameObject button = Make(name);
        button.AddComponent<Image>().sprite = Resources.Load<Sprite>("button_normal");
        button.AddComponent<Button>();
        InteractibleButton sprites = button.AddComponent<InteractibleButton>();
        sprites.NormalTexture = Resources.Load<Sprite>("button_normal");
        sprites.HoveredTexture = Resources.Load<Sprite>("button_hovered");
        sprites.PressedTexture = Resources.Load<Sprite>("button_pressed");
    }

    private static void Setup()
    {
        Make("script_object").AddComponent<NextSceneAction>();
        GameObject scroll = Make("ScrollRect");
        RectTransform scrollRect = Rect(scroll, 0, 0, 1080, 1920);
        // The view is 1080 by 1920 at the origin, and its top anchor then drops to 0.8 of the
        // height.
        scrollRect.anchorMax = new Vector2(1, 0.8f);
        // The content is 3840 high, twice the view, so the view has room to scroll.
        scroll.AddComponent<ScrollRect>().content = Rect(Make("ScrollContent", scroll), 0, 0, 1080, 3840);
        GameObject bar = Make("HoloBar");
        Rect(bar, 0, -600, 800, 200);
        bar.AddComponent<RawImage>();
        DraggableObject draggable = bar.AddComponent<DraggableObject>();
        draggable.ScrollRect = scrollRect;
        draggable.ScrollContent = scroll.GetComponent<ScrollRect>().content;
        // HoloBackGround and TextObj are empty roots; they exist only so the fields are not null.
        draggable.HoloBackGround = Make("HoloBackGround");
        draggable.TextObj = Make("TextObj");
        bar.AddComponent<InteractibleObject>();
    }

    private static void Collection()
    {
        // A single object carries all the managers, so the wiring below can link them by field.
        GameObject script = Make("script_object");
        NextSceneAction sceneAction = script.AddComponent<NextSceneAction>();
        ShellTracker tracker = script.AddComponent<ShellTracker>();
        CollectionSceneManager collectionManager = script.AddComponent<CollectionSceneManager>();
        script.AddComponent<InitScanHelper>();
        ARSceneManager arSceneManager = script.AddComponent<ARSceneManager>();
        script.AddComponent<LoadQCAR>();

        GameObject collection = Make("CanvasCollection");
        collection.AddComponent<Canvas>();
        Make("CanvasScan").AddComponent<Canvas>();
        arSceneManager.LicenseCanvas = Make("CanvasLicense").AddComponent<Canvas>();
        GameObject counter = Make("txt_counter", collection);
        counter.AddComponent<Text>();
        counter.AddComponent<SetUnlockedShells>();

        GameObject scroll = Make("scroll", collection);
        ScrollRect scrollRect = scroll.AddComponent<ScrollRect>();
        GameObject content = Make("content", scroll);
        scrollRect.content = (RectTransform)content.transform;
        ContentScroller1 scroller = content.AddComponent<ContentScroller1>();
        // The scroller's UpdateImageList runs on every scroll change.
        scrollRect.onValueChanged.AddListener(scroller.UpdateImageList);
        // Uses the same count as the targets built at the end, one image per shell.
        scroller.AmmountOfImages = ApplicationModel.NumberOfShells;
        // VideoButton holds the Button component, whereas SpinButton below holds the GameObject
        // itself.
        scroller.VideoButton = Make("btn_video", collection).AddComponent<Button>();
        scroller.VideoButton.gameObject.AddComponent<Image>();
        scroller.SpinButton = Make("btn_spin", collection);
        scroller.SpinButton.AddComponent<Button>();
        scroller.SpinButton.AddComponent<Image>();
        scroller.IndexNumberText = Make("txt_index", collection).AddComponent<Text>();
        scroller.Factionimage = Make("img_faction", collection).AddComponent<RawImage>();
        scroller.TryAgainPanel = Make("TryAgainPanel", collection);
        // Points back to the object that carries the scene's managers.
        scroller.ScriptObject = script;
        tracker.NextSceneAction = sceneAction;
        tracker.CollectionSceneManager = collectionManager;
        tracker.ContentScroller = scroller;

        GameObject back = Make("btn_back", collection);
        back.AddComponent<Image>().sprite = Resources.Load<Sprite>("button_normal");
        back.AddComponent<Button>();
        BottomBackButton backSprites = back.AddComponent<BottomBackButton>();
        // Reuses the Image's sprite, so both refer to the same object, or both are null. The back
        // button gets no pressed sprite.
        backSprites.NormalTexture = back.GetComponent<Image>().sprite;
        backSprites.HoveredTexture = Resources.Load<Sprite>("button_hovered");
        GameObject debug = Make("txt_debug", collection);
        debug.AddComponent<Text>();
        debug.AddComponent<DebugText>();

        // The name ARCamera is what makes OnSceneLoaded start the camera for this scene.
        GameObject camera = Make("ARCamera");
        camera.AddComponent<LoadARCamera>();
        camera.AddComponent<BackgroundPlaneBehaviour>();
        camera.AddComponent<CloudRecoBehaviour>();
        camera.AddComponent<CylinderTargetBehaviour>();
        // Targets are children of the camera, named with two digits. With three shells they are
        // 01, 02 and 03, with trackable names shell_01 to shell_03, which is what the track
        // command expects.
        for (int i = 1; i <= ApplicationModel.NumberOfShells; i++)
        {
            Target(i.ToString("00"), camera);
        }
        // This extra target is always added, whatever the number of shells.
        Target("03_B", camera);
    }

    private static void Target(string name, GameObject camera)
    {
        GameObject target = Make(name, camera);
        // DefaultTrackableEventHandler raises OnShellFound with this prefixed name.
        target.AddComponent<TrackableBehaviour>().TrackableName = "shell_" + name;
        // The handler registers with this object's TrackableBehaviour in its own Start.
        target.AddComponent<DefaultTrackableEventHandler>();
        target.AddComponent<InstantiateARModel>();
    }

    private static void Countdown()
    {
        GameObject script = Make("script_object");
        script.AddComponent<NextSceneAction>();
        script.AddComponent<CountdownTextAction>();
        Make("txt_countdown").AddComponent<Text>();
    }

    // The video canvas takes the screen's size.
    private static void Video()
    {
        Make("script_object").AddComponent<PlayVideo>();
        GameObject canvas = Make("canvas_video");
        canvas.AddComponent<UpdateVideoCanvas>();
        // The screen size is read once, when the scene is built (1080 by 1920 unless changed), so
        // a later change does not resize the canvas.
        Rect(canvas, 0, 0, Screen.width, Screen.height);
    }
}
