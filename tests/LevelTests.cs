/*
 * Tests that drive the level scene through text commands handed to Program.Run, such as click,
 * down, move, up, enter, wait and place, and then check the result by looking objects up by
 * hierarchy path. xUnit builds a new instance for every test, so the constructor first wipes
 * PlayerPrefs and then reopens a 1280x800 screen and steps the host once. Most tests then read
 * LevelController's mode and Time.timeScale, PlayerInput's flags, or UI objects under the canvas.
 */
using System;
using System.IO;
using System.Linq;
using PDollarGestureRecognizer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job driven through the scene the example builds, with the commands the example reads.
/// </summary>
public class LevelTests
{
    const string Canvas = "GameManagement/Canvas/";

    /// <summary>
    /// Saved prefs are cleared before the scene opens so that flags such as "Tutorial Walk" or "Max
    /// Level" left by an earlier test cannot change what GlobalValues loads.
    /// </summary>
    public LevelTests()
    {
        PlayerPrefs.DeleteAll();
        Open(1280, 800);
    }

    /// <summary>
    /// The scene's builder runs on the step rather than inside Program.Open, which the hint test
    /// relies on to patch the builder between the two calls.
    /// </summary>
    static void Open(int width, int height)
    {
        Program.Open(width, height);
        Host.Step();
    }

    /// <summary>
    /// Commands run in the order given, each finishing before the next, so a press followed by a
    /// move acts like one drag.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    static GameObject Find(string path) => GameObject.Find(path);
    /// <summary>
    /// This dereferences the lookup, so a missing path throws instead of giving null, and absence
    /// is checked with Find instead.
    /// </summary>
    static T Get<T>(string path) => GameObject.Find(path).GetComponent<T>();
    static LevelController Level => Get<LevelController>("GameManagement/Controllers/LevelController");
    static PlayerInput Input => Get<PlayerInput>("GameManagement/Controllers/PlayerInput");

    /// <summary>
    /// Mode and time scale are checked together, because Paused and Dialog run at scale 0 and
    /// Normal at 1 in these tests.
    /// </summary>
    static void AssertMode(GameMode mode, float timeScale)
    {
        Assert.Equal(mode, Level.currentMode);
        Assert.Equal(timeScale, Time.timeScale);
    }

    [Fact]
    public void PauseScreenStopsTimeUntilResume()
    {
        Run("click " + Canvas + "PauseBtn");
        Assert.NotNull(Find(Canvas + "PauseScreen"));
        AssertMode(GameMode.Paused, 0);

        Run("click " + Canvas + "PauseScreen/PausedPanel/Buttons/Tutorial");
        Assert.Null(Find(Canvas + "PauseScreen/PausedPanel"));
        Run("click " + Canvas + "PauseScreen/TutorialPanel/ReturnBtn");
        Assert.Null(Find(Canvas + "PauseScreen/TutorialPanel"));

        // Home opens ReturnConfirm on top of the still-open pause screen and moves to Dialog mode.
        Run("click " + Canvas + "PauseScreen/PausedPanel/Buttons/Home");
        Assert.NotNull(Find(Canvas + "ReturnConfirm"));
        AssertMode(GameMode.Dialog, 0);

        // Resume closes both the pause screen and the confirmation in one click.
        Run("click " + Canvas + "PauseScreen/PausedPanel/Buttons/Resume");
        Assert.Null(Find(Canvas + "PauseScreen"));
        Assert.Null(Find(Canvas + "ReturnConfirm"));
        AssertMode(GameMode.Normal, 1);
    }

    [Fact]
    public void RestartReloadsTheLevelKeepingOneGlobalValues()
    {
        // The reference is taken before the restart so the object can be compared with what the
        // reloaded scene holds.
        GlobalValues globalValues = Get<GlobalValues>("GlobalValues");
        globalValues.maxLevel = 7;
        Run("click " + Canvas + "RestartBtn");
        Assert.NotNull(Find(Canvas + "RestartConfirm"));
        AssertMode(GameMode.Dialog, 0);
        Run("click " + Canvas + "RestartConfirm/Panel/NoBtn");
        Assert.Null(Find(Canvas + "RestartConfirm"));
        AssertMode(GameMode.Normal, 1);

        LevelController before = Level;
        Run("click " + Canvas + "RestartBtn", "click " + Canvas + "RestartConfirm/Panel/YesBtn");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.NotSame(before, Level);
        AssertMode(GameMode.Normal, 1);
        // With the kept object deactivated, Find returns null, which shows the reload created no
        // second GlobalValues, and reactivating it shows maxLevel 7 survived.
        globalValues.gameObject.SetActive(false);
        Assert.Null(Find("GlobalValues"));
        globalValues.gameObject.SetActive(true);
        Assert.Equal(7, Get<GlobalValues>("GlobalValues").maxLevel);
    }

    [Fact]
    public void HomeConfirmationReturnsToTheMainMenu()
    {
        Run("click " + Canvas + "HomeBtn");
        AssertMode(GameMode.Dialog, 0);
        Run("click " + Canvas + "ReturnConfirm/Panel/NoBtn");
        Assert.Null(Find(Canvas + "ReturnConfirm"));
        AssertMode(GameMode.Normal, 1);

        Run("click " + Canvas + "HomeBtn", "click " + Canvas + "ReturnConfirm/Panel/YesBtn");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(Find("GameManagement"));
        // Leaving from Dialog mode, where the scale was 0, puts the scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HintButtonTogglesTheHintAndHidesWithoutOne()
    {
        // The hint starts visible, so the first click hides it and the second shows it again.
        Run("click " + Canvas + "HintBtn");
        Assert.Null(Find(Canvas + "HintMessage"));
        Run("click " + Canvas + "HintBtn");
        Assert.NotNull(Find(Canvas + "HintMessage"));

        Program.Open(1280, 800);
        // The appended handler runs after the original builder during the next step and blanks the
        // hint, and a level with no hint text hides its button.
        SceneManager.builders["Level"] += () => Get<Text>(Canvas + "HintMessage").text = "";
        Host.Step();
        Assert.Null(Find(Canvas + "HintBtn"));
    }

    [Fact]
    public void JoystickDragMovesThePlayerOutsideTheDeadZone()
    {
        RectTransform indicator = Get<RectTransform>(Canvas + "JoystickBackground/JoystickIndicator");
        // Dragging from x 200 to x 0 is a 200-pixel offset, yet the indicator stops at -50, so its
        // travel is capped there.
        Run("down " + Canvas + "VirtualJoystick 200 200", "move 0 200");
        Assert.True(Input.m_LeftDown);
        Assert.Equal(-50, indicator.anchoredPosition.x);
        Run("move 400 200");
        Assert.True(Input.m_RightDown && !Input.m_LeftDown);
        // An offset of 10 pixels lies inside the dead zone, so neither direction is held.
        Run("move 190 200");
        Assert.False(Input.m_LeftDown || Input.m_RightDown);
        // The Walk tutorial blocks input while the drag is still held, and once it ends after 4
        // seconds the held drag counts as left again.
        Run("move 0 200", "enter TutorialTriggers/Walk");
        Assert.False(Input.m_LeftDown);
        Run("wait 4");
        Assert.True(Input.m_LeftDown);
        Run("up " + Canvas + "VirtualJoystick");
        Assert.False(Input.m_LeftDown);
        Assert.Equal(0, indicator.anchoredPosition.x);

        // While paused, the same drag sets no direction.
        Run("click " + Canvas + "PauseBtn", "down " + Canvas + "VirtualJoystick 200 200", "move 0 200");
        Assert.False(Input.m_LeftDown);
    }

    [Fact]
    public void JumpAndButtonAreaPressesReachPlayerInput()
    {
        Run("down " + Canvas + "JumpBtn", "wait 0.5");
        Assert.True(Input.m_JumpDown);
        Run("up " + Canvas + "JumpBtn");
        Assert.False(Input.m_JumpDown);
        // The range allows for the hold time overshooting 0.5 by one step of wait.
        Assert.InRange(Input.m_JumpHoldTime, 0.5f, 0.55f);

        Run("down " + Canvas + "ButtonArea");
        Assert.True(Input.m_ButtonDown);
        Run("up " + Canvas + "ButtonArea");
        Assert.False(Input.m_ButtonDown);
    }

    [Fact]
    public void TutorialTriggerPlaysOnceForThePlayerOnly()
    {
        // The message is sent straight to the trigger with a collider that does not belong to the
        // player, and it must not start the tutorial.
        Find("TutorialTriggers/Walk").SendMessage("OnTriggerEnter2D", new GameObject("Rock").AddComponent<Collider2D>());
        Assert.Equal(GameMode.Normal, Level.currentMode);

        Run("enter TutorialTriggers/Walk");
        Assert.Equal(GameMode.Tutorial, Level.currentMode);
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial Walk", 0));
        Run("wait 4");
        Assert.Equal(GameMode.Normal, Level.currentMode);
        Assert.Null(Find(Canvas + "SkipTutorial"));

        // The saved "Tutorial Walk" flag stops a second entry from replaying it.
        Run("enter TutorialTriggers/Walk");
        Assert.Equal(GameMode.Normal, Level.currentMode);
    }

    [Fact]
    public void FireTutorialEffectFollowsTheHandUntilSkipped()
    {
        Run("enter TutorialTriggers/Fire", "wait 1.2");
        GameObject effect = Find("GestureEffect(Clone)");
        // Moving the hand to canvas x 100 and stepping once moves the effect to world x 1.25 at z
        // 10.
        Get<RectTransform>(Canvas + "TutorialDisplay/Hand").anchoredPosition = new Vector2(100, 0);
        Host.Step();
        Assert.Equal(1.25f, effect.transform.position.x, 3);
        Assert.Equal(10f, effect.transform.position.z);

        // After a skip the effect still exists 0.2 seconds later and is gone 2 seconds after that.
        Run("click " + Canvas + "SkipTutorial", "wait 0.2");
        Assert.Equal(GameMode.Normal, Level.currentMode);
        Assert.NotNull(Find("GestureEffect(Clone)"));
        Run("wait 2");
        Assert.Null(Find("GestureEffect(Clone)"));
    }

    [Fact]
    public void GlobalValuesLoadsSavesAndCleansTheSaveData()
    {
        PlayerPrefs.SetInt("Max Level", 3);
        PlayerPrefs.SetInt("Tutorial Ice", 1);
        Open(1280, 800);
        GlobalValues globalValues = Get<GlobalValues>("GlobalValues");
        Assert.Equal(3, globalValues.maxLevel);
        Assert.True(globalValues.isTutorialIceTriggered && !globalValues.isTutorialFireTriggered);

        globalValues.isClearAllLevels = true;
        // A key GlobalValues does not own is gone after SaveData, so saving rewrites the prefs and
        // does not just add to them.
        PlayerPrefs.SetInt("Unsaved", 5);
        globalValues.SaveData();
        Assert.Equal(1, PlayerPrefs.GetInt("Clear All Levels", 0));
        Assert.Equal(-1, PlayerPrefs.GetInt("Unsaved", -1));

        globalValues.CleanSaveData();
        Assert.Equal(0, globalValues.maxLevel);
        Assert.False(globalValues.isClearAllLevels);
        Assert.Equal(-1, PlayerPrefs.GetInt("Max Level", -1));
    }

    [Fact]
    public void ObjectPastTheMapEdgeIsDestroyed()
    {
        // The map edge lies between x 10, which is kept, and x 10.1, which is destroyed.
        Run("place FlyingObject 10 5");
        Assert.NotNull(Find("FlyingObject"));
        Run("place FlyingObject 10.1 0");
        Assert.Null(Find("FlyingObject"));
    }

    [Fact]
    public void CameraGrowsOnlyForScreensTallerThan16By10()
    {
        // A 4:3 screen is taller than 16:10, so the size grows from 5 to 5 × 1.6 ÷ 1.333 = 6,
        // while a 2:1 screen keeps 5.
        Open(1024, 768);
        Assert.Equal(6, Camera.main.orthographicSize, 3);
        Open(1600, 800);
        Assert.Equal(5, Camera.main.orthographicSize);
    }

    [Fact]
    public void GestureListDrawsTheClickedGesture()
    {
        Transform content = Find(Canvas + "GestureList/Viewport/Content").transform;
        Assert.Null(content.Find("BtnTemplate"));
        // The template is removed and one clone is built for each gesture, labelled in this order.
        Assert.Equal(new[] { "N", "T", "X", "line" }, Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponentInChildren<Text>().text));

        // The first clone is N, so its XML points are compared with the drawn line, where point
        // (X, Y) maps to (4X − 2, −4Y, 0).
        Run("click " + Canvas + "GestureList/Viewport/Content/BtnTemplate(Clone)");
        Point[] points = GestureIO.ReadGestureFromXML(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/GestureSet/10-stylus-MEDIUM/N.xml"))).Points;
        LineRenderer line = Get<LineRenderer>("Line");
        Assert.Equal(points.Length, line.positionCount);
        Assert.Equal(new Vector3(points[5].X * 4 - 2, -points[5].Y * 4, 0), line.GetPosition(5));
    }

    [Fact]
    public void DrawnStrokeShowsTheNearestGestureUnlessTooShort()
    {
        Text display = Get<Text>(Canvas + "GestureText");
        string area = Canvas + "GestureArea";
        // The stroke goes right, back to the middle and then down, forming a T, and the score
        // shown must start with 0.
        Run("down " + area + " 400 600", "move 500 600", "move 600 600", "move 500 600", "move 500 500", "move 500 400", "up " + area);
        Assert.StartsWith("Gesture Group: T\nScore: 0.", display.text);
        string shown = display.text;
        // A 20-pixel stroke is too short to classify, so the text shown before stays unchanged.
        Run("down " + area + " 400 400", "move 420 400", "up " + area);
        Assert.Equal(shown, display.text);
    }

    [Fact]
    public void PressingAButtonPlaysTheClickSoundOnce()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Only a press is sent, with no release, and exactly one PlayOneShot line must be written.
        Run("down " + Canvas + "RestartBtn");
        Assert.Equal("PlayOneShot ButtonOnClick" + Environment.NewLine, output.ToString());
    }
}
