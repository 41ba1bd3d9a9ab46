using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's three scenes, built as the Unity scenes wire them: the objects that the scripts' fields ask for, with the real scripts on them.
// The dog's art is a blank placeholder: its materials are plain materials.
public static class Scenes
{
    // Registers a builder for each scene
    public static void Register()
    {
        // These names must match the strings passed to LoadScene. Any other name only logs an
        // error.
        SceneManager.builders["MainMenu"] = BuildMainMenu;
        SceneManager.builders["Customization"] = BuildCustomization;
        SceneManager.builders["Game"] = BuildGame;
    }

    // The main menu: Play, Settings with its resolutions, EraseData and Quit
    static void BuildMainMenu()
    {
        GameObject menu = Create("Menu");
        // Start runs in the order components were added, so CreateSaveDataFiles starts before
        // MainMenuScript.
        menu.AddComponent<CreateSaveDataFiles>();
        MainMenuScript script = menu.AddComponent<MainMenuScript>();
        script.customizer = "Customization";
        script.gameScene = "Game";
        // Both panels start hidden. The resolution and Close buttons are children of the settings
        // panel, so the host cannot find them until it is shown.
        script.setting = Create("SettingsPanel", null, false);
        script.dataReset = Create("DataReset", null, false);
        script.dataReset.AddComponent<Text>().text = "Data has been reset.";
        Button("Play", script.OpenGame);
        Button("Settings", script.OpenSettings);
        Button("EraseData", script.EraseData);
        Button("Quit", script.QuitTheGame);
        Button("1360x768", script.Fullscreen768, script.setting);
        Button("1600x900", script.Fullscreen900, script.setting);
        Button("1920x1080", script.Fullscreen1080, script.setting);
        Button("2560x1440", script.Fullscreen1440, script.setting);
        Button("2560x1080", script.FullscreenUltrawide, script.setting);
        Button("Windowed", script.Windowed, script.setting);
        Button("Close", script.CloseSettings, script.setting);
    }

    // The customizer: a colours tab with nine sliders and three previews, a name tab, the dog, Finish and Back
    static void BuildCustomization()
    {
        GameObject colorsTab = Create("ColorsTab");
        GameObject nameTab = Create("NameTab", null, false);
        Customization custom = Create("Customizer").AddComponent<Customization>();
        for (int i = 1; i <= 3; i++)
        {
            foreach (string c in new[] { "r", "g", "b" })
            {
                // The field names are built from the loop: with i = 2 and c = "g", the slider
                // named G2 goes into color2_gSlider. GetField finds only public fields, so a
                // renamed or private field gives null and SetValue throws.
                typeof(Customization).GetField("color" + i + "_" + c + "Slider").SetValue(custom, Add<Slider>(c.ToUpper() + i, colorsTab));
            }
            typeof(Customization).GetField("color" + i + "_preview").SetValue(custom, Add<Image>("Preview" + i, colorsTab));
        }
        custom.dogMesh = DogMesh(Create("Dog"));
        // The name tab starts hidden, so NameInput can be typed into only after the Name button.
        custom.nameInput = Add<InputField>("NameInput", nameTab);
        // NameText has no parent, so it shows whichever tab is open.
        custom.nameText = Add<Text>("NameText");
        // Finish is disabled until a name is typed
        custom.finishBtn = Button("Finish", custom.FinishCustomization);
        custom.finishBtn.interactable = false;
        custom.tabs = new[] { colorsTab, nameTab };
        custom.gameScene = "Game";
        Button("Colors", () => custom.OpenTab(colorsTab));
        Button("Name", () => custom.OpenTab(nameTab));
        SceneButton("Back", "MainMenu");
    }

    // The game: the dog under an orbiting camera, its name, an obstacle, the pause menu, the dialogue and an NPC dog ahead
    static void BuildGame()
    {
        GameObject dog = Create("Dog");
        dog.AddComponent<CharacterController>();
        TPMPlayerMove move = dog.AddComponent<TPMPlayerMove>();
        move.Speed = 5;
        DogCollision collision = dog.AddComponent<DogCollision>();
        dog.AddComponent<InitializeCharacter>();
        dog.AddComponent<LoadColors>().dogMesh = DogMesh(dog);
        // The bubble is a child of the dog and starts hidden, so it is shown and hidden with the
        // dog.
        collision.talkBubble = Create("TalkBubble", dog, false);
        Text dogName = Add<Text>("DogName");
        dogName.gameObject.AddComponent<LoadName>().displayText = dogName;

        TPMCameraMove cam = Add<TPMCameraMove>("Camera");
        // The camera orbits the same transform it looks at, the dog.
        cam.lookAt = cam.Player = dog.transform;
        move.Cam = cam.transform;
        cam.distance = 10;
        cam.sensivity = 100;
        // Bit 8 (value 256) selects layer 8. Only the wall is put on it, and the dog and the NPC
        // stay on layer 0.
        cam.collisionLayer = 1 << 8;
        Collider wall = Add<Collider>("Wall");
        wall.gameObject.layer = 8;
        // A sphere of radius 1 at x = -6 has its near surface at x = -5, which is where the camera
        // stops when it swings to that side.
        wall.radius = 1;
        wall.transform.position = new Vector3(-6, 0, 0);

        PauseScript pause = Create("PauseController").AddComponent<PauseScript>();
        // Resume and MainMenu sit under this hidden menu, so they can be clicked only while
        // paused.
        pause.pauseMenu = Create("PauseMenu", null, false);
        pause.player = move;
        pause.cam = cam;
        collision.pauseController = pause;
        Button("Resume", pause.Unpause, pause.pauseMenu);
        SceneButton("MainMenu", "MainMenu", pause.pauseMenu);

        DialogueScript dialogue = Create("DialogueController").AddComponent<DialogueScript>();
        dialogue.dialoguePanel = Create("DialoguePanel", null, false);
        dialogue.character = move;
        dialogue.pauseController = pause;
        StartDialogue npc = Add<StartDialogue>("Npc");
        npc.gameObject.tag = "Npc";
        // The trigger meets the dog's controller (default radius 0.5) when their centres are under
        // 2.5 apart. Walking straight ahead, that happens once the dog passes z = 5.5.
        npc.transform.position = new Vector3(0, 0, 8);
        Collider trigger = npc.gameObject.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.radius = 2;
        npc.dialogueController = dialogue;
        npc.dialogueTextObj = Add<Text>("DialogueText", dialogue.dialoguePanel);
        npc.dialogueText = "Woof! Lovely day for a walk, isn't it?";
    }

    // A new object, under the parent when one is given
    static GameObject Create(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        // An inactive object stays in the scene's list, but its scripts start only once it is
        // active in the hierarchy.
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Create(name, parent).AddComponent<T>();
    }

    static Button Button(string name, Action onClick, GameObject parent = null)
    {
        Button button = Add<Button>(name, parent);
        button.onClick = onClick;
        return button;
    }

    // A button that loads its scene through BtnLoadsScene
    static void SceneButton(string name, string scene, GameObject parent = null)
    {
        // The button gets its action only after BtnLoadsScene exists, since the action calls it.
        // The lambda keeps the scene name.
        BtnLoadsScene loader = Button(name, null, parent).gameObject.AddComponent<BtnLoadsScene>();
        loader.GetComponent<Button>().onClick = () => loader.LoadScene(scene);
    }

    // The dog's mesh with its seven plain materials
    static Renderer DogMesh(GameObject dog)
    {
        Renderer mesh = dog.AddComponent<Renderer>();
        // These are seven separate materials, each starting white, so colouring one leaves the
        // others as they are.
        mesh.materials = Enumerable.Range(0, 7).Select(i => new Material()).ToArray();
        return mesh;
    }
}
