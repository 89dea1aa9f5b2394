// The host's part: builds the game's scene in code, as Unity would load it from the scene file
// (which is not shipped), with blank placeholders for clips, videos, sprites, meshes and materials.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.Video;

public partial class Scene
{
    /// <summary>
    /// Holds every built object by name, for Find and the commands. A later object with the same
    /// name replaces the earlier entry.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Canvases with their names, in creation order. Show reads every entry, including the sample
    /// canvases A and B.
    /// </summary>
    readonly List<(string name, GameObject canvas)> canvases = new List<(string, GameObject)>();
    /// <summary>
    /// Every text made by Text, kept so Show can list them.
    /// </summary>
    readonly List<TextMeshProUGUI> texts = new List<TextMeshProUGUI>();
    /// <summary>
    /// The SoundPlayer's items, kept here too so Show can report which loops are playing.
    /// </summary>
    readonly List<SoundPlayer.AudioItem> sounds = new List<SoundPlayer.AudioItem>();
    /// <summary>
    /// Given to PostChanger as postMaterial; Show reads its lift, colour filter and blur from it.
    /// </summary>
    readonly Material post = new Material();
    /// <summary>
    /// Given to SoundManager and MixerChanger; Show prints its three volume parameters.
    /// </summary>
    readonly AudioMixer mixer = new AudioMixer();
    VideoPlayer video;

    /// <summary>Unloads the previous scene, builds this one and runs its first frame (Awake, Start).</summary>
    public static Scene Load()
    {
        PlayerLoop.Unload();
        // Each Frame stands for one sixtieth of a second, so the wait command's 60 frames make one
        // second.
        Time.deltaTime = 1f / 60;
        var scene = new Scene();
        scene.Build();
        // Build has finished before this frame, so every Awake and Start sees the whole scene.
        PlayerLoop.Frame();
        return scene;
    }

    /// <summary>Creation order is the scene's: each Start finds what it reads.</summary>
    void Build()
    {
        // The tag lets Camera.main, which searches for the MainCamera tag, find this camera.
        Obj("camera", null, typeof(Camera)).tag = "MainCamera";

        var music = new AudioMixerGroup { name = "Music" };
        var sfx = new AudioMixerGroup { name = "SFX" };
        // Eleven effect sounds, each at full volume and routed to the SFX group.
        foreach (string n in new[] { "enter", "win", "fail", "switch", "popUp", "point", "alarm", "hint", "score", "energy", "hit" })
            sounds.Add(new SoundPlayer.AudioItem { name = n, clip = new AudioClip { name = n }, mixer = sfx }.Set("volume", 1));
        // Music is the only item that loops and plays on awake, and it alone goes to the Music
        // group.
        sounds.Add(new SoundPlayer.AudioItem { name = "music", clip = new AudioClip { name = "music" }, mixer = music }
            .Set("volume", 1).Set("loop", true).Set("playOnAwake", true));
        Add<SoundPlayer>(Obj("sounds"), "audioItems", sounds);
        // Filled further down with the level_text and score texts.
        var tinted = new List<Graphic>();
        Add<PostChanger>(Obj("post"), "postMaterial", post, "UIGraphics", tinted);
        Add<SaveSystem>(Obj("save"));

        GameObject title = Canvas<CanvasElement>("title");
        GameObject menu = Canvas<CanvasElement>("menu");
        // Lock sits under menu, and win and loss sit under play, so Alpha multiplies the parent's
        // fade into theirs.
        GameObject lockCanvas = Canvas<CanvasElement>("lock", menu);
        GameObject play = Canvas<CanvasElement>("play");
        GameObject win = Canvas<PopUpCanvas>("win", play, typeof(Animation));
        GameObject loss = Canvas<PopUpCanvas>("loss", play, typeof(Animation));
        GameObject popUp = Canvas<VideoPopUp>("videoPopUp", null, typeof(VideoPlayer));
        GameObject settings = Canvas<CanvasElement>("settings");
        // The video pop-up starts fully transparent, so Show leaves it out until its alpha is
        // raised.
        popUp.GetComponent<CanvasGroup>().alpha = 0;
        video = popUp.GetComponent<VideoPlayer>();
        popUp.GetComponent<VideoPopUp>().Set("title", Text("videotitle", popUp)).Set("note", Text("videonote", popUp)).Set("videoItems", new List<VideoPopUp.videoItem>
        {
            new VideoPopUp.videoItem { name = "tutorial", videoClip = new VideoClip { name = "tutorial" } },
            new VideoPopUp.videoItem { name = "crush", videoClip = new VideoClip { name = "crush" } },
        });

        var textItems = new List<UIManager.TextItem>();
        // Makes a text with a TextElement of type T on it and records it as a UIManager text item
        // under the same name.
        TextElement TextItem<T>(string name, GameObject parent) where T : TextElement
        {
            T element = Add<T>(Text(name, parent).gameObject);
            textItems.Add(new UIManager.TextItem { name = name, element = element });
            return element;
        }
        tinted.Add(TextItem<TextElement>("level_text", menu).GetComponent<TextMeshProUGUI>());
        TextItem<TextElement>("lockScore_text", lockCanvas);
        TextItem<TextElement>("counter_text", win);
        TextItem<TextElement>("winQuote_text", win);
        TextItem<TextElement>("lossQuote_text", loss);
        Transform hint = TextItem<FadbleText>("hint_text", play).transform;
        // An x of 540 is the middle of the 1080-pixel-wide screen that the stub Camera assumes.
        hint.position = new Vector3(540, 1700, 0);
        TextMeshProUGUI score = Text("score", menu);
        tinted.Add(score);
        Add<SetVersion>(Text("version", settings, "[VERSION]").gameObject);

        GameObject zPad = Obj("zpad", play);
        zPad.transform.position = new Vector3(900, 300, 0);
        GameObject zButton = Obj("zbutton", zPad, typeof(RectTransform));
        zButton.GetComponent<RectTransform>().sizeDelta = new Vector2(50, 50);
        Add<ZButton>(zButton, "speed", .5f);
        Add<ZButtonTrail>(Obj("ztrail", zButton));
        Animation circle = Obj("circle", play, typeof(Animation)).GetComponent<Animation>();

        // ConvertAll takes the canvases as they stand at this point, before BuildSamples adds A
        // and B, so UIManager's canvas items leave those two out.
        UIManager ui = Add<UIManager>(Obj("ui"), "firstCanvas", "title", "textItems", textItems, "canvasItems", canvases.ConvertAll(c =>
            new UIManager.CanvasItem { name = c.name, element = c.canvas.GetComponent<CanvasElement>() }));

        LevelNavigator navigator = Add<LevelNavigator>(Obj("navigator"));
        GameObject strip = Obj("strip", navigator.gameObject);
        navigator.Set("Strip", strip.transform);
        // BuildTutorial builds level 0, so the levels go onto the strip in the order 0, 1, 2.
        BuildTutorial(strip, hint, zButton.transform, circle);
        BuildLevel(1, strip, "First Steps", 20, 0, 3, typeof(Level), typeof(DefaultLevelRule));
        BuildLevel(2, strip, "Moving Parts", 30, 20, 2, typeof(Level), typeof(DynamicObjectsRule));

        Toggle unlockAll = Add<Toggle>(Obj("unlockall", settings));
        Add<ScoreSystem>(Obj("scores"), "scoreLable", score, "toggle", unlockAll);
        Slider musicSlider = Add<Slider>(Obj("music", settings));
        Slider sfxSlider = Add<Slider>(Obj("sfx", settings));
        // Both sliders are at full value before the SoundManager that receives them is added.
        musicSlider.value = sfxSlider.value = 1;
        Add<SoundManager>(Obj("soundmanager"), "Mixer", mixer, "MusicSlider", musicSlider, "SFXslider", sfxSlider);
        MixerChanger mixerChanger = Add<MixerChanger>(Obj("mixerchanger"), "mixer", mixer);
        Slider mixerSlider = Add<Slider>(Obj("mixer", settings));
        mixerSlider.value = 1;
        // Moving the mixer slider calls MixerChanger.Set with the new value.
        mixerSlider.onValueChanged.AddListener(mixerChanger.Set);

        // Listeners run in the order given: the current level is opened first, then the canvas
        // switches to menu.
        Button("start", title, navigator.NavigateToCurrentLevel, () => ui.SwitchCanvas("menu"));
        Button("opensettings", menu, () => navigator.AllowNavigate(false), () => ui.ShowCanvas("settings"));
        Button("closesettings", settings, () => navigator.AllowNavigate(true), () => ui.HideCanvas("settings"));
        // Navigation is allowed again and the settings are hidden before level0, the tutorial, is
        // opened.
        Button("tutorial", settings, () => navigator.AllowNavigate(true), () => ui.HideCanvas("settings"), () => navigator.NavigateToLevel("level0"));
        // SeeOnMyCat is created on its own object under settings, and its OpenMycat becomes the
        // click.
        Button("store", settings, Add<SeeOnMyCat>(Obj("mycat", settings)).OpenMycat);
        Button("replay", play, navigator.ReplayLevel);
        Button("exit", play, navigator.ExitLevel, () => ui.SwitchCanvas("menu"));
        Button("submit", popUp, popUp.GetComponent<VideoPopUp>().CallAction);

        Add<FingerMarker>(Obj("marker", null, typeof(Image)));
        // The trail's colours for the X, Y and Z axes are red, green and blue.
        Add<FingerTrail>(Obj("trail", null, typeof(TrailRenderer)), "Xcolor", Color.red, "Ycolor", Color.green, "Zcolor", Color.blue);
        var points = new List<TouchPoint>();
        // Two touch points, each with its own text and circle image as children.
        for (int i = 0; i < 2; i++)
        {
            GameObject point = Obj("point" + i);
            points.Add(Add<TouchPoint>(point, "text", Text("point" + i + "text", point), "circle", Obj("point" + i + "circle", point, typeof(Image)).GetComponent<Image>()));
        }
        Add<TouchPointManager>(Obj("touches"), "touchPoints", points);
        GameObject basket = Obj("basket");
        Add<Basket>(basket, "trigger", Obj("baskettrigger", basket).transform);

        BuildSamples();
    }

    void BuildTutorial(GameObject strip, Transform hint, Transform zButton, Animation circle)
    {
        // Finding ball0 and goal0 in the step list works because this call has already built them.
        // The tutorial types must derive from Level and DefaultLevelRule for BuildLevel's casts to
        // succeed.
        GameObject level = BuildLevel(0, strip, "Tutorial", 10, 0, 5, typeof(TutorialLevel), typeof(TutotrialLevelRule));
        var rule = level.GetComponent<TutotrialLevelRule>();
        // The line anchors to hint_text, which Build placed earlier.
        TutorialLine line = Add<TutorialLine>(Obj("line", level, typeof(LineRenderer)), "hintTextAnchor", hint);
        // Every tutorial step is a component on this one object, added in the order Step is
        // called.
        GameObject steps = Obj("steps", level);
        Transform finger = Obj("finger").transform;
        Transform zFollower = Obj("zfollower").transform;
        // Each step gets its own fields first, then the shared rule, line and message.
        TutorialAction Step<T>(string message, params object[] fields) where T : TutorialAction =>
            Add<T>(steps, fields).Set("tlr", rule).Set("line", line).Set("message", message);
        // HitGoalZ subscribes to OnGoalAchived before HitGoalAction, so the goal that ends the
        // first goal step is not counted by the second.
        TutorialAction hitGoalZ = Step<HitGoalZ>("Hit the goal turning around Z", "waves", 2, "ZHandleFallower", zFollower, "ZHandle", zButton);
        // The video step comes second: PlayLevel switches to the play canvas after the first step
        // has begun, which would close its pop-up.
        rule.Set("line", line).Set("tutorialActions", new List<TutorialAction>
        {
            Step<MessageAction>("Turn the map to lead the ball to the goal"),
            Step<tutorialVideoAction>("Watch how the ball moves"),
            Step<DimensionNoticeAction>("The ball lives on the map's 2D plane", "ball", Find<Piece>("ball0").transform),
            Step<FallowFingerAction>("Drag, and the line follows your finger", "fallower", finger),
            Step<TouchCircleAction>("Touch the circle", "circleAnim", circle),
            Step<ZAxisAction>("Drag the Z button to turn around Z", "ZHandleFallower", zFollower, "ZHandle", zButton),
            Step<HitGoalAction>("Hit the goal", "waves", 2, "goal", Find<Goal>("goal0").transform),
            hitGoalZ,
            Step<ContinueAction>("Keep going"),
            Step<TouchHint>("Touch to turn the map"),
        });
    }

    /// <summary>
    /// Builds level i under strip. The value of i sets the object names and, for 1 and 2, adds
    /// extra obstacles; waveCount may be at most 5, the length of cords.
    /// </summary>
    GameObject BuildLevel(int i, GameObject strip, string levelName, int reward, int unlockScore, int waveCount, Type levelType, Type ruleType)
    {
        GameObject level = Obj("level" + i, strip);
        Button button = Add<Button>(level);
        // AddComponent with a Type returns Component. The casts here and for rule need levelType
        // to derive from Level and ruleType from DefaultLevelRule, or InvalidCastException ends
        // Build.
        var lv = (Level)level.AddComponent(levelType);
        Add<NavigatorItem>(level);
        var rule = (DefaultLevelRule)level.AddComponent(ruleType);
        Add<LevelScore>(level, "RewardScore", reward, "UnlockScore", unlockScore);
        // Clicking the level's button navigates to that level.
        button.onClick.AddListener(lv.NavigateToThis);

        GameObject map = Obj("map" + i, level, typeof(MeshFilter), typeof(PolygonCollider2D), typeof(Renderer));
        // Eight vertices outline two 8-by-1 bands, one from y 4 to 5 and one from y -5 to -4.
        map.GetComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = new[] { new Vector3(-4, 4, 0), new Vector3(4, 4, 0), new Vector3(4, 5, 0), new Vector3(-4, 5, 0),
                new Vector3(-4, -5, 0), new Vector3(4, -5, 0), new Vector3(4, -4, 0), new Vector3(-4, -4, 0) },
        };
        RotateObject rotate = Add<RotateObject>(map);
        Add<LevelRotationSound>(map, "active", true, "maxRotation", 110, "minRotation", 10);
        Add<ColliderConverter>(map);
        Add<CutEffect>(map);

        GameObject ball = Obj("ball" + i, level, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Light), typeof(SpriteRenderer));
        // Gives index 8 in the stub's layer table.
        ball.layer = LayerMask.NameToLayer("Piece");
        // This is the same point that is given to the rule below as resetPiecePos.
        ball.transform.localPosition = new Vector3(0, -3, 0);
        Add<PieceSound>(ball);
        // A child ring that SetWave grows to three times unit scale.
        Pulse pulse = Add<Pulse>(Obj("pulse" + i, ball, typeof(SpriteRenderer)), "fullScale", new Vector3(3, 3, 3));
        Add<AlertArea>(Trigger("alert" + i, ball));
        Add<DeathArea>(Trigger("death" + i, ball), "alertColor", Color.red);
        Piece piece = Add<Piece>(ball, "level", lv, "defaultLevelRule", rule, "pulse", pulse);

        GameObject goal = Obj("goal" + i, level, typeof(Rigidbody2D), typeof(CircleCollider2D));
        goal.tag = "goal";
        Obj("goallight" + i, goal, typeof(Light));
        Add<Goal>(goal, "levelRule", rule, "trigger", Obj("goaltrigger" + i, goal, typeof(Renderer)), "impactForce", .5f);

        var waves = new List<Wave>();
        // Goal points in level space, taken in order. For example, level 2 with two waves uses (0,
        // 3) and (3, 0).
        Vector3[] cords = { new Vector3(0, 3, 0), new Vector3(3, 0, 0), new Vector3(-3, 0, 0), new Vector3(0, 4, 0), new Vector3(2, 3, 0) };
        for (int w = 0; w < waveCount; w++)
        {
            // Names join the level and wave indexes, so level 1's third wave is wave12.
            Transform cord = Obj("wave" + i + w, level).transform;
            cord.localPosition = cords[w];
            waves.Add(new Wave { GoalCord = cord });
        }
        rule.Set("goal", goal.GetComponent<Goal>()).Set("level", lv).Set("map", map.transform).Set("piece", piece)
            .Set("resetPiecePos", new Vector2(0, -3)).Set("Waves", waves).Set("navForcePower", .1f);
        // Normal grading uses a white filter and white UI colour; win and loss each set their own
        // filter, lift and UI colour.
        lv.Set("pieceRb", ball.GetComponent<Rigidbody2D>()).Set("map", rotate).Set("levelName", levelName).Set("levelButton", button)
            .Set("winQuote", "Well played").Set("colorFilter", Color.white).Set("UIColor", Color.white)
            .Set("winColorFilter", new Color(1, .9f, .6f)).Set("winLift", new Vector4(.1f, .1f, 0, 0)).Set("winUIColor", Color.yellow)
            .Set("lossColorFilter", new Color(.6f, .6f, 1)).Set("lossLift", new Vector4(0, 0, .1f, 0)).Set("lossUIColor", Color.red);

        // Only level 1 gets the fall trigger 12 units below, the landing point and the death dot,
        // so these names carry no level index.
        if (i == 1)
        {
            Add<FallTrigger>(Trigger("falltrigger", level), "defaultLevelRule", rule).transform.localPosition = new Vector3(0, -12, 0);
            Add<Landpoint>(Trigger("landpoint", level), "defaultLevelRule", rule);
            Add<DeathDot>(Obj("deathdot", level, typeof(CircleCollider2D)));
        }
        if (i == 2)
        {
            // Only level 2 gets a square moving between x -2 and x 2.
            GameObject mover = Obj("mover", level);
            Add<SideMovingSquare>(mover, "from", new Vector2(-2, 0), "to", new Vector2(2, 0), "square", Obj("square", mover, typeof(CircleCollider2D)).transform);
        }
        return level;
    }

    void BuildSamples()
    {
        // A sample CanvasManager that starts on A and owns the two canvases A and B.
        var manager = Add<CanvasManager>(Obj("canvasmanager"), "CurrentCanvas", "A", "canvasElements", new List<CanvasManager.CanvasElement>
        {
            new CanvasManager.CanvasElement { name = "A", canvas = Obj("A", null, typeof(Canvas), typeof(CanvasGroup)).GetComponent<Canvas>() },
            new CanvasManager.CanvasElement { name = "B", canvas = Obj("B", null, typeof(Canvas), typeof(CanvasGroup)).GetComponent<Canvas>() },
        });
        // Added to canvases so that Show reports them.
        canvases.Add(("A", objects["A"]));
        canvases.Add(("B", objects["B"]));
        // Each switch prints which canvas turned on or off.
        manager.OnSwitch += (name, on) => Console.WriteLine($"canvas {name} {(on ? "on" : "off")}");
        Button("switchA", null, () => manager.SwitchCanvas("A"));
        Button("switchB", null, () => manager.SwitchCanvas("B"));

        TMP_Dropdown first = Add<TMP_Dropdown>(Obj("dropdown1"));
        TMP_Dropdown second = Add<TMP_Dropdown>(Obj("dropdown2"));
        // Set to -1 before DropdownSample is added, so this dropdown starts with nothing chosen.
        second.value = -1;
        DropdownSample sample = Add<DropdownSample>(Obj("dropdowns"), "text", Text("dropdowntext", null),
            "dropdownWithoutPlaceholder", first, "dropdownWithPlaceholder", second);
        Button("dropdownbutton", null, sample.OnButtonClick);
        // The type command runs each character typed into this field through the digit validator.
        Add<TMP_InputField>(Obj("digits")).inputValidator = new TMP_DigitValidator();

        Add<CylinderRotation>(Obj("cylinder"));
        Add<test>(Obj("body", null, typeof(Rigidbody2D)), "events", new List<UnityEngine.Events.UnityEvent>());
        Add<ButtonInteractions>(Obj("selectable"));
    }

    GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null)
        {
            // A child is moved to its parent's origin; callers set any other local position
            // afterwards.
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = Vector3.zero;
        }
        // Overwrites any earlier object of the same name in the lookup.
        objects[name] = go;
        return go;
    }

    GameObject Trigger(string name, GameObject parent)
    {
        GameObject trigger = Obj(name, parent, typeof(CircleCollider2D));
        trigger.GetComponent<Collider2D>().isTrigger = true;
        return trigger;
    }

    /// <summary>
    /// fields come as name, value pairs passed in turn to Set, so the names must be strings and the
    /// count must be even.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            component.Set((string)fields[i], fields[i + 1]);
        return component;
    }

    GameObject Canvas<T>(string name, GameObject parent = null, params Type[] components) where T : CanvasElement
    {
        GameObject canvas = Obj(name, parent, components);
        // Every canvas gets an empty dontHide list and is registered in canvases.
        Add<T>(canvas, "dontHide", new List<string>());
        canvases.Add((name, canvas));
        return canvas;
    }

    TextMeshProUGUI Text(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI t = Add<TextMeshProUGUI>(Obj(name, parent));
        // Text defaults to empty, and Show skips empty texts.
        t.text = text;
        texts.Add(t);
        return t;
    }

    void Button(string name, GameObject parent, params UnityEngine.Events.UnityAction[] calls)
    {
        Button button = Add<Button>(Obj(name, parent));
        // Listeners are added in the order given, which is the order in which onClick calls them.
        foreach (var call in calls)
            button.onClick.AddListener(call);
    }
}
