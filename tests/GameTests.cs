/*
 * Drives the game end to end: each test sends command lines through Host.Run, then checks the save
 * files, the loaded scene, the screen and cursor statics, and named objects in
 * SceneManager.objects. The engine classes keep their state in static fields, so the constructor
 * resets what earlier tests changed, and the assembly attribute below keeps xUnit from running
 * tests at the same time. xUnit makes a new instance for each test, so each test gets a fresh
 * temporary folder, which Dispose deletes with its contents.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game played with typed commands through the host's scenes, each test in a data folder of its own
public class GameTests : IDisposable
{
    /// <summary>
    /// Ones is nine lines, one per slider in the order R1, G1, B1, R2 and so on, each at 1. Colours
    /// gives every slider a different value, so a slider saved or read in the wrong place changes
    /// the text compared.
    /// </summary>
    const string Ones = "1\n1\n1\n1\n1\n1\n1\n1\n1\n", Colours = "0.1\n0.2\n0.3\n0.4\n0.5\n0.6\n0.7\n0.8\n0.9\n";
    /// <summary>
    /// White is also the starting colour of a new Material and a new Image, so a dog material that
    /// no slider reaches keeps it.
    /// </summary>
    static readonly Color Plain = new Color(1, 1, 1);
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        Application.persistentDataPath = Path.Combine(folder, "data");
        Application.quitRequested = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        // Without this, the frame run by Host.Start would first start and update the previous
        // test's objects, because the old scene is cleared only when the frame ends.
        SceneManager.objects.Clear();
        // The main menu is built at the end of this frame, and its scripts' Start runs in the same
        // frame, so a test can read the save files before sending any command.
        Host.Start();
    }

    public void Dispose() => Directory.Delete(folder, true);

    /// <summary>
    /// Each line is one Host.Run call, so most commands cost one frame. A line that Host.Run does
    /// not recognise only prints and runs no frame.
    /// </summary>
    static void Play(params string[] lines) => Array.ForEach(lines, Host.Run);
    /// <summary>
    /// First throws when no object has the name. Unlike Host.Find, it also matches hidden objects,
    /// so tests can check panels that are not shown.
    /// </summary>
    static GameObject Object(string name) => SceneManager.objects.First(o => o.name == name);
    static T Get<T>(string name) => Object(name).GetComponent<T>();
    static bool Shown(string name) => Object(name).activeInHierarchy;
    static Vector3 At(string name) => Object(name).transform.position;
    static Color[] DogColours() => Get<Renderer>("Dog").materials.Select(m => m.color).ToArray();

    // The save files at the scripts' paths: name, colours and saved state
    static void Write(string file, string text) => File.WriteAllText(Application.persistentDataPath + "\\SaveData\\" + file, text);
    static string[] Saves() => new[] { "dog_name", "dog_colors", "general_save" }.Select(f => File.ReadAllText(Application.persistentDataPath + "\\SaveData\\" + f + ".txt")).ToArray();

    // Opens the game scene from the menu for a dog already customized
    static void OpenGame()
    {
        // The Play test below shows that with general_save at 1, Play opens the game instead of
        // the customizer.
        Write("general_save.txt", "1");
        Play("click Play");
    }

    [Fact]
    public void FirstStartCreatesTheSaveFiles()
    {
        Assert.Equal(new[] { "\n", Ones, "0\n" }, Saves());
    }

    [Fact]
    public void ASaveFileThatIsThereIsLeftAsItIs()
    {
        Write("dog_name.txt", "Rex\n");
        Host.Start();
        Assert.Equal("Rex\n", Saves()[0]);
    }

    [Fact]
    public void PlayOpensTheCustomizerForANewGameAndTheGameOnceCustomized()
    {
        Play("click Play");
        Assert.Equal("Customization", SceneManager.loadedScene);
        Host.Start();
        OpenGame();
        Assert.Equal("Game", SceneManager.loadedScene);
    }

    [Fact]
    public void SettingsOpenAndClose()
    {
        Play("click Settings");
        Assert.True(Shown("SettingsPanel"));
        Play("click Close");
        Assert.False(Shown("SettingsPanel"));
    }

    [Fact]
    public void TheResolutionButtonsSetTheScreen()
    {
        Play("click Settings");
        foreach (string button in new[] { "1360x768", "1600x900", "1920x1080", "2560x1440", "2560x1080", "Windowed" })
        {
            Play("click " + button);
            // Every button except Windowed is named width x height and should set full screen.
            // Windowed expects 1080x500, and a bool prints as True or False.
            Assert.Equal(button == "Windowed" ? "1080x500 False" : button + " True", Screen.width + "x" + Screen.height + " " + Screen.fullScreen);
        }
    }

    [Fact]
    public void EraseDataResetsTheSavesAndSaysSo()
    {
        Write("dog_name.txt", "Rex\n");
        Write("dog_colors.txt", Colours);
        Write("general_save.txt", "1\n");
        Play("click EraseData");
        Assert.Equal(new[] { "\n", Ones, "0\n" }, Saves());
        Assert.True(Shown("DataReset"));
    }

    [Fact]
    public void QuitAsksTheGameToQuit()
    {
        Play("click Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ABackButtonLoadsItsScene()
    {
        Play("click Play", "click Back");
        Assert.Equal("MainMenu", SceneManager.loadedScene);
    }

    [Fact]
    public void TheCustomizerShowsTheSavedColoursAndName()
    {
        Write("dog_colors.txt", Colours);
        Write("dog_name.txt", "Rex\n");
        Play("click Play");
        // The SelectMany walks R1, G1, B1, R2 through B3, the same order as the file. Each slider
        // value, printed and followed by a newline, must therefore rebuild Colours; for example,
        // R1 at 0.1 gives "0.1\n".
        Assert.Equal(Colours, string.Concat("123".SelectMany(i => "RGB", (i, c) => Get<Slider>(c + "" + i).value + "\n")));
        Assert.Equal("Rex", Get<InputField>("NameInput").text);
    }

    [Fact]
    public void TheSlidersColourThePreviewsAndTheDogAndTheNameShows()
    {
        Play("click Play", "slide R1 0.1", "slide G2 0.2", "slide B3 0.3", "click Name", "type NameInput Rex");
        Color first = new Color(0.1f, 1, 1), second = new Color(1, 0.2f, 1), third = new Color(1, 1, 0.3f);
        Assert.Equal(new[] { first, second, third }, new[] { "Preview1", "Preview2", "Preview3" }.Select(p => Get<Image>(p).color));
        // Each slide changes one channel of one colour, so R1 0.1 gives (0.1, 1, 1). The dog's
        // seven materials are expected to take colours 1, 2 and 3, then two plain, then 3 and 2.
        Assert.Equal(new[] { first, second, third, Plain, Plain, third, second }, DogColours());
        Assert.Equal("Rex", Get<Text>("NameText").text);
    }

    [Fact]
    public void ATabButtonShowsItsTabAndHidesTheOther()
    {
        Play("click Play", "click Name");
        Assert.True(Shown("NameTab") && !Shown("ColorsTab"));
        Play("click Colors");
        Assert.True(Shown("ColorsTab") && !Shown("NameTab"));
    }

    [Fact]
    public void FinishSavesTheDogAndOpensTheGame()
    {
        Play("click Play", "slide R1 0.5", "click Name", "type NameInput Rex", "click Finish");
        Assert.Equal("Game", SceneManager.loadedScene);
        // Ones without its first character is "\n1\n…", so the expected colours text is 0.5 for R1
        // followed by eight 1s.
        Assert.Equal(new[] { "Rex\n", "0.5" + Ones.Substring(1), "1\n" }, Saves());
    }

    [Fact]
    public void FinishCannotBePressedWhileTheNameIsEmpty()
    {
        // Finish starts not interactable, and Button.Press then does nothing, so the scene stays
        // the customizer.
        Play("click Play", "click Finish");
        Assert.Equal("Customization", SceneManager.loadedScene);
        // "type NameInput" with no words after it sets the field to an empty string, which should
        // make Finish not interactable again.
        Play("click Name", "type NameInput Rex", "type NameInput");
        Assert.False(Get<Button>("Finish").interactable);
    }

    [Fact]
    public void TheGameShowsTheDogInItsSavedColoursAndName()
    {
        Write("dog_colors.txt", Colours);
        Write("dog_name.txt", "Rex\n");
        OpenGame();
        Color first = new Color(0.1f, 0.2f, 0.3f), second = new Color(0.4f, 0.5f, 0.6f), third = new Color(0.7f, 0.8f, 0.9f);
        Assert.Equal(new[] { first, second, third, Plain, Plain, third, second }, DogColours());
        Assert.Equal("Rex", Get<Text>("DogName").text);
    }

    [Fact]
    public void PlayLocksAndHidesTheCursor()
    {
        OpenGame();
        Assert.Equal((false, CursorLockMode.Locked), (Cursor.visible, Cursor.lockState));
    }

    [Fact]
    public void MovingWalksTheDogOnTheGroundRelativeToTheCamera()
    {
        OpenGame();
        Play("mouse -1 0 54", "move 0 1 30");
        // 30 frames at deltaTime 1/60 with Speed 5 make 2.5. The mouse frames before it fit a turn
        // of 100 × 54 / 60 = 90 degrees, which matches the walk going along -x instead of +z.
        Assert.Equal("(-2.50, 0.00, 0.00)", At("Dog").ToString());
    }

    [Fact]
    public void TheMouseOrbitsTheCameraAroundTheDogAtItsDistance()
    {
        OpenGame();
        Play("mouse -1 0.3 30");
        Assert.Equal(10, At("Camera").magnitude, 3);
        // The numbers fit a pitch of 0.3 × 100 × 30 / 60 = 15 degrees and a turn of 50. That gives
        // y = 10 × sin 15° = 2.59, and the horizontal 9.66 splits into 7.40 and -6.21.
        Assert.Equal("(7.40, 2.59, -6.21)", At("Camera").ToString());
    }

    [Fact]
    public void TheCameraPitchStaysBetween0And50AndTheObstaclePullsItIn()
    {
        OpenGame();
        Play("mouse 0 1 60");
        // 60 frames up would give 100 degrees, but 7.66 = 10 × sin 50°, the top of the range. 120
        // frames down then reach the bottom, y = 0.
        Assert.Equal(7.66f, At("Camera").y, 2);
        Play("mouse 0 -1 120");
        Assert.Equal(0, At("Camera").y, 2);
        Play("mouse 1 0 54");
        // The Wall sphere at x = -6 with radius 1 has its near side at x = -5, so the camera stops
        // there instead of 10 away.
        Assert.Equal(-5, At("Camera").x, 2);
    }

    [Fact]
    public void EscapePausesAndEscapeOrResumeResumes()
    {
        OpenGame();
        Play("key Escape");
        Assert.True(Shown("PauseMenu") && Cursor.visible && Cursor.lockState == CursorLockMode.None);
        Assert.False(Get<TPMPlayerMove>("Dog").enabled || Get<TPMCameraMove>("Camera").enabled);
        Play("key Escape");
        Assert.False(Shown("PauseMenu"));
        Play("key Escape", "click Resume");
        Assert.False(Shown("PauseMenu") || Cursor.visible || Cursor.lockState == CursorLockMode.None);
        Assert.True(Get<TPMPlayerMove>("Dog").enabled && Get<TPMCameraMove>("Camera").enabled);
    }

    [Fact]
    public void WalkingToTheNpcShowsTheBubbleAndEStartsItsDialogue()
    {
        OpenGame();
        // 70 frames carry the dog about 5.83 toward the Npc at z = 8. The trigger fires once the
        // distance is under 0.5 + 2 = 2.5, which means past z = 5.5.
        Play("move 0 1 70");
        Assert.True(Shown("TalkBubble"));
        Play("key E");
        Assert.True(Shown("DialoguePanel") && !Shown("TalkBubble"));
        Assert.Equal(Get<StartDialogue>("Npc").dialogueText, Get<Text>("DialogueText").text);
        Vector3 stopped = At("Dog");
        Play("move 0 1 10", "key Escape");
        Assert.Equal(stopped, At("Dog"));
        Assert.False(Shown("PauseMenu"));
    }

    [Fact]
    public void ReturnClosesTheDialogueAndGivesMovementAndPauseBack()
    {
        OpenGame();
        Play("move 0 1 70", "key E", "key Return");
        Assert.False(Shown("DialoguePanel"));
        Vector3 stopped = At("Dog");
        Play("move 0 -1 10", "key Escape");
        Assert.NotEqual(stopped, At("Dog"));
        Assert.True(Shown("PauseMenu"));
    }

    [Fact]
    public void EAwayFromTheNpcStartsNothingAndLeavingItHidesTheBubble()
    {
        OpenGame();
        Play("key E");
        Assert.False(Shown("DialoguePanel"));
        // Moving back for 20 frames leaves the dog near z = 4.17, more than 2.5 from the Npc, so
        // it has left the trigger.
        Play("move 0 1 70", "move 0 -1 20", "key E");
        Assert.False(Shown("TalkBubble") || Shown("DialoguePanel"));
    }
}
