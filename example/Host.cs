using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host: does Unity's part for the game, building its scenes and playing them from typed commands, one line a frame.
public static class Host
{
    // The first argument, when given, is the data folder
    public static void Main(string[] args)
    {
        // The data folder must be set before Start, because the first frame can already write the
        // save files there.
        if (args.Length > 0)
        {
            Application.persistentDataPath = args[0];
        }
        Start();
        string line;
        // Reading stops when input ends or a script calls Application.Quit, and a quit takes
        // effect only after the command that asked for it.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    // Registers the scenes and loads the main menu first
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        PlayerLoop.Frame();
    }

    // Runs one typed command: its input for the frame, then the frame
    public static void Run(string line)
    {
        // Empty entries are dropped, so a blank or all-space line has no words and just runs a
        // frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault() ?? "")
        {
            case "":
                PlayerLoop.Frame();
                break;
            // A count of zero or less runs no frame.
            case "wait" when int.TryParse(name, out int count):
                Frames(count);
                break;
            // Enum.TryParse also takes a number, so "key 1" presses E, and names must match in
            // case.
            case "key" when Enum.TryParse(name, out KeyCode key):
                Input.keysDown.Add(key);
                PlayerLoop.Frame();
                break;
            // Hold runs the frames itself inside the guard, so these cases only break. When it
            // fails, the line falls through to default.
            case "move" when Hold("Horizontal", "Vertical", words):
            case "mouse" when Hold("Mouse X", "Mouse Y", words):
                break;
            // Only an active object is found, so a button in a hidden panel reads as unknown. A
            // button that is not interactable still costs a frame.
            case "click" when Find<Button>(name) is Button button:
                button.Press();
                PlayerLoop.Frame();
                break;
            // float.TryParse follows the current culture's decimal separator.
            case "slide" when Find<Slider>(name) is Slider slider && words.Length == 3 && float.TryParse(words[2], out float value):
                slider.value = value;
                PlayerLoop.Frame();
                break;
            case "type" when Find<InputField>(name) is InputField field:
                // The words after the name are joined by single spaces. With no words the field is
                // emptied.
                field.text = string.Join(' ', words.Skip(2));
                PlayerLoop.Frame();
                break;
            // The frame runs before printing, so the output includes whatever that frame changed.
            case "look":
                PlayerLoop.Frame();
                Look();
                break;
            default:
                Console.WriteLine("Unknown command or name: " + line);
                break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }

    // Holds two axes at the values given for N frames, one if not given
    static bool Hold(string first, string second, string[] words)
    {
        int count = 1;
        // && binds tighter than ||, so a count is parsed only when a fourth word is given, and
        // "move 0 1" holds for one frame.
        if (words.Length < 3 || !float.TryParse(words[1], out float a) || !float.TryParse(words[2], out float b) || words.Length > 3 && !int.TryParse(words[3], out count))
        {
            return false;
        }
        Input.axes[first] = a;
        Input.axes[second] = b;
        Frames(count);
        // Clearing here makes a held axis read 0 again from the next command.
        Input.axes.Clear();
        return true;
    }

    // The component on the active object of that name in the loaded scene
    static T Find<T>(string name)
    {
        GameObject found = SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        return found == null ? default : found.GetComponent<T>();
    }

    // Prints what the screen shows: the scene, its active objects, the cursor and the resolution
    static void Look()
    {
        Console.WriteLine("Scene " + SceneManager.loadedScene);
        foreach (GameObject o in SceneManager.objects.Where(o => o.activeInHierarchy))
        {
            string shown = "  " + o.name;
            foreach (Component c in o.components)
            {
                shown += c switch
                {
                    Transform t when t.position.magnitude > 0 => " at " + t.position,
                    Text t => " \"" + t.text + "\"",
                    InputField f => " field \"" + f.text + "\"",
                    Slider s => " = " + s.value,
                    Image i => " colour " + i.color,
                    Button b when !b.interactable => " not interactable",
                    Renderer r => " colours " + string.Join(" ", r.materials.Select(m => m.color)),
                    MonoBehaviour m when !m.enabled => " " + m.GetType().Name + " disabled",
                    _ => ""
                };
            }
            Console.WriteLine(shown);
        }
        Console.WriteLine("Cursor " + (Cursor.visible ? "visible" : "hidden") + ", " + Cursor.lockState);
        Console.WriteLine("Screen " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " windowed"));
    }
}
