// The start. Unity is the host that would load these scripts; this does its part and no more: it
// builds the level scene in code and feeds it typed pointer commands, one frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Only with two or more arguments are the first two read as width and height; otherwise
        // the size is 1280 by 800, and a non-numeric argument makes int.Parse throw.
        Open(args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 800);
        // One frame runs before the first command, so every Behaviour in the built scene has had
        // its Awake and Start.
        Host.Step();
        string line;
        // Reading stops at end of input or at a line that is quit once trimmed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Open(int width, int height)
    {
        Host.Start(width, height);
        SceneManager.builders["Level"] = BuildLevel;
        SceneManager.builders["MainMenu"] = () => { };
        SceneManager.LoadScene("Level");
    }

    /// <summary>
    /// Runs one command, then one frame (or as many as `wait` asks for).
    /// </summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless and a blank line does
        // nothing, not even a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int n = words.Length;
        List<float> numbers = new List<float>();
        // Trailing words that parse as numbers are peeled off right to left, always leaving the
        // command word: down GameManagement/Canvas/JumpBtn 100 50 gives numbers [100, 50] and n of
        // 2.
        while (n > 1 && float.TryParse(words[n - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
        {
            numbers.Insert(0, f);
            n--;
        }
        // The middle words are rejoined with single spaces, so a path like Main Camera keeps its
        // space.
        string path = string.Join(" ", words, 1, n - 1);
        GameObject target = GameObject.Find(path);
        // A position needs two numbers; with fewer, the current pointer position is reused with
        // its z dropped.
        Vector2 at = numbers.Count > 1 ? new Vector2(numbers[0], numbers[1]) : (Vector2)Input.mousePosition;
        // Only move and wait work without an object; any other command on a missing or inactive
        // path prints a message and returns without a frame.
        if (target == null && words[0] != "move" && words[0] != "wait")
        {
            Console.WriteLine("no active object at " + path);
            return;
        }
        switch (words[0])
        {
            case "click": Host.Click(target); break;
            case "down": Host.Press(target, at); break;
            case "move": Host.Move(at); break;
            case "up": Host.Release(target); break;
            // The Player object's collider is sent to every component on the target, as if the
            // player had entered its trigger.
            case "enter": target.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<Collider2D>()); break;
            // Every transform is a RectTransform in this host, so the cast holds; both positions
            // are set so world and UI code see one point.
            case "place": target.transform.position = at; ((RectTransform)target.transform).anchoredPosition = at; break;
            case "wait":
                // Together with the final Step, this gives about seconds / FrameTime frames: wait
                // 0.5 gives about 30, and wait with no number gives just the final one.
                for (int i = 1; i < numbers.FirstOrDefault() / Host.FrameTime; i++) Host.Step();
                break;
            case "show": Show(target); break;
            default: Console.WriteLine("unknown command " + words[0]); return;
        }
        // Each accepted command ends with one frame, so the Updates and coroutines it triggers
        // have run before the next line is read.
        Host.Step();
    }

    static void Show(GameObject target)
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale + ", " + target.name + " active " + target.activeSelf);
        foreach (Component c in target.GetComponents<Component>())
        {
            Type type = c.GetType();
            // Only members declared on Component subclasses are listed, which leaves out
            // gameObject, transform and name but keeps Behaviour's enabled.
            IEnumerable<string> values = type.GetFields().Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))).Select(f => f.Name + "=" + f.GetValue(c))
                .Concat(type.GetProperties().Where(p => p.DeclaringType.IsSubclassOf(typeof(Component))).Select(p => p.Name + "=" + p.GetValue(c)));
            // LineRenderer keeps its points private, so they are read back one by one through
            // GetPosition.
            if (c is LineRenderer line)
                values = values.Append("points=" + string.Join(" ", Enumerable.Range(0, line.positionCount).Select(line.GetPosition)));
            Console.WriteLine("  " + type.Name + " " + string.Join(", ", values));
        }
        for (int i = 0; i < target.transform.childCount; i++)
            Console.WriteLine("  child " + target.transform.GetChild(i).gameObject.name);
    }

    /// <summary>
    /// Finds the parent at the path, or makes it, and adds a new object under it.
    /// </summary>
    static GameObject Make(string path)
    {
        // For GameManagement/Canvas/PauseBtn the new object is PauseBtn, and its parent is the
        // root path GameManagement/Canvas, found if active or else made by recursion.
        int slash = path.LastIndexOf('/');
        // A new object is made even when one already has this path; Add is the call that reuses.
        GameObject go = new GameObject(path.Substring(slash + 1));
        if (slash > 0)
            go.transform.parent = (GameObject.Find("/" + path.Substring(0, slash)) ?? Make(path.Substring(0, slash))).transform;
        return go;
    }

    static T Add<T>(string path) where T : Component, new()
    {
        // The leading slash anchors the search at a root object, so repeated Add calls for one
        // path stack components on the same object.
        GameObject go = GameObject.Find("/" + path) ?? Make(path);
        return go.AddComponent<T>();
    }

    static void Button<T>(string path) where T : Component, new()
    {
        Add<Button>(path);
        Add<ButtonSound>(path);
        Add<T>(path);
    }

    static void Clip(Animation anim, string name, float length, params (float time, string functionName)[] events)
    {
        AnimationClip clip = new AnimationClip { length = length };
        foreach (var e in events)
            clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.functionName });
        anim.AddClip(clip, name);
    }

    public static void BuildLevel()
    {
        const string canvas = "GameManagement/Canvas/";
        Make("GlobalValues").AddComponent<GlobalValues>().audioAssets = new[] { new AudioAsset { name = "ButtonOnClick", audioClip = new AudioClip { name = "ButtonOnClick" } } };
        Add<AudioSource>("AudioManager");
        Add<AudioManager>("AudioManager");
        GameObject mainCamera = Make("Main Camera");
        mainCamera.tag = "MainCamera";
        // With the camera at the origin, orthographicSize 5 and a height of 800, one pixel is
        // 0.0125 units, so screen point (640, 400) lies at world x 0, y 0.
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<MultiDimentionsController>();
        // Centered on the origin with size 20 by 10, the bounds reach 10 units left and right and
        // 5 up and down.
        Add<MapBounds>("MapBounds").bounds = new Bounds(Vector3.zero, new Vector3(20, 10, 0));
        Add<LineRenderer>("Line");
        Add<Collider2D>("Player").gameObject.layer = LayerMask.NameToLayer("Player");
        Add<DestroyOnOutOfMap>("FlyingObject");
        // One trigger object per TutorialType, named after the value and carrying a Collider2D, so
        // an enter command can target each.
        foreach (TutorialType type in Enum.GetValues<TutorialType>())
        {
            Add<Collider2D>("TutorialTriggers/" + type);
            Add<TutorialTrigger>("TutorialTriggers/" + type).tutorialType = type;
        }
        GameObject gestureEffect = Make("GestureEffect");

        Add<LevelController>("GameManagement/Controllers/LevelController");
        Add<PlayerInput>("GameManagement/Controllers/PlayerInput");
        Add<GestureController>("GameManagement/Controllers/GestureController");
        Add<TouchController>("GameManagement/Controllers/TouchController");

        Button<PauseBtnController>(canvas + "PauseBtn");
        Button<RestartBtnController>(canvas + "RestartBtn");
        Button<HomeBtnController>(canvas + "HomeBtn");
        Button<HintBtnController>(canvas + "HintBtn");
        Add<Text>(canvas + "HintMessage").text = "Draw a T to jump higher.";
        Add<JumpButtonController>(canvas + "JumpBtn");
        Add<GlobalButtonStateController>(canvas + "ButtonArea");
        Add<VirtualJoystickController>(canvas + "VirtualJoystick");
        Make(canvas + "JoystickBackground").GetComponent<RectTransform>().anchoredPosition = new Vector2(-440, -200);
        Make(canvas + "JoystickBackground/JoystickIndicator");
        Add<GestureReactController>(canvas + "GestureArea");
        Add<Text>(canvas + "GestureText");
        Add<GestureRecognitionDisplay>(canvas + "GestureText");
        Add<CreateBtnList>(canvas + "GestureList");
        Add<Button>(canvas + "GestureList/Viewport/Content/BtnTemplate");
        Add<ButtonSound>(canvas + "GestureList/Viewport/Content/BtnTemplate");
        Add<Text>(canvas + "GestureList/Viewport/Content/BtnTemplate/Text");
        Add<Button>(canvas + "SkipTutorial");
        Add<Text>(canvas + "SkipTutorial/Text").text = "Skip";

        Animation anim = Add<Animation>(canvas + "TutorialDisplay");
        // The plain GestureEffect object made above serves as the effects prefab.
        Add<TutorialController>(canvas + "TutorialDisplay").gestureEffectsPrefab = gestureEffect;
        foreach (string part in new[] { "BackgroundOverlay", "TutorialText", "JoystickBackground/JoystickIndicator", "Hand" })
            Make(canvas + "TutorialDisplay/" + part);
        Add<Button>(canvas + "TutorialDisplay/ScreenClick");
        Clip(anim, "TutorialWalk", 3);
        Clip(anim, "TutorialJump", 3);
        // These clips send StartPlayGestureEffects to TutorialDisplay's components one second in
        // and EndPlayGestureEffects at two seconds.
        foreach (string name in new[] { "TutorialFire", "TutorialIce", "TutorialMeltIce" })
            Clip(anim, name, 3, (1, "StartPlayGestureEffects"), (2, "EndPlayGestureEffects"));
        Clip(anim, "TutorialNull", 0.1f);

        Add<PauseScreenController>(canvas + "PauseScreen");
        foreach (string button in new[] { "PausedPanel/Buttons/Resume", "PausedPanel/Buttons/Tutorial", "PausedPanel/Buttons/Home", "TutorialPanel/ReturnBtn" })
            Add<Button>(canvas + "PauseScreen/" + button);
        Add<RestartConfirmController>(canvas + "RestartConfirm");
        Add<ReturnConfirmController>(canvas + "ReturnConfirm");
        foreach (string confirm in new[] { "RestartConfirm", "ReturnConfirm" })
        {
            Add<Button>(canvas + confirm + "/Panel/YesBtn");
            Add<Button>(canvas + confirm + "/Panel/NoBtn");
        }
        // Hiding comes last because Find skips inactive objects, so an Add under a hidden parent
        // would make a second parent of the same name.
        foreach (string hidden in new[] { "PauseScreen", "RestartConfirm", "ReturnConfirm" })
            GameObject.Find("/" + canvas + hidden).SetActive(false);
    }
}
