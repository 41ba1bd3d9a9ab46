using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Edits the dog's three colors and name, previews them every frame, and writes them back to the
/// save files.
/// </summary>
public class Customization : MonoBehaviour
{
    public Slider color1_rSlider, color1_gSlider, color1_bSlider;
    public Image color1_preview;
    public Slider color2_rSlider, color2_gSlider, color2_bSlider;
    public Image color2_preview;
    public Slider color3_rSlider, color3_gSlider, color3_bSlider;
    public Image color3_preview;
    public Color color1, color2, color3;
    public Renderer dogMesh;
    public Button finishBtn;
    public InputField nameInput;
    public Text nameText;
    public GameObject[] tabs;
    public string gameScene;
    // Start is called before the first frame update
    void Start()
    {
        // Grab color values and print onto the sliders
        string[] color_data;
        // Needs at least nine lines, each parseable by float.Parse under the current culture;
        // fewer lines throw on indexing.
        color_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_colors.txt");

        color1_rSlider.value = float.Parse(color_data[0]);
        color1_gSlider.value = float.Parse(color_data[1]);
        color1_bSlider.value = float.Parse(color_data[2]);
        color2_rSlider.value = float.Parse(color_data[3]);
        color2_gSlider.value = float.Parse(color_data[4]);
        color2_bSlider.value = float.Parse(color_data[5]);
        color3_rSlider.value = float.Parse(color_data[6]);
        color3_gSlider.value = float.Parse(color_data[7]);
        color3_bSlider.value = float.Parse(color_data[8]);

        // Grab name value and print onto the name input field.
        
        string[] name_data;
        name_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_name.txt");

        // Needs at least one line; the created file has one empty line, which gives an empty name.
        nameInput.text = name_data[0];
    }
    // Update is called once per frame
    void Update()
    {
        // Get colors from the sliders and save them in the variables
        color1 = new Color(color1_rSlider.value, color1_gSlider.value, color1_bSlider.value);
        color1_preview.color = color1;
        // Material slots: color1 goes to slot 0, color2 to slots 1 and 6, color3 to slots 2 and 5.
        // LoadColors must use the same mapping.
        dogMesh.materials[0].color = color1;

        color2 = new Color(color2_rSlider.value, color2_gSlider.value, color2_bSlider.value);
        color2_preview.color = color2;
        dogMesh.materials[1].color = color2;
        dogMesh.materials[6].color = color2;

        color3 = new Color(color3_rSlider.value, color3_gSlider.value, color3_bSlider.value);
        color3_preview.color = color3;
        dogMesh.materials[2].color = color3;
        dogMesh.materials[5].color = color3;


        // Print the Name Input Field on the main text
        nameText.text = nameInput.text;

        // A way to make sure that you add at least dog name so the game doesn't continue incomplete.
        if (nameInput.text == "") { finishBtn.interactable = false; }
        else { finishBtn.interactable = true; }
    }

    // A function to open different customization tabs
    public void OpenTab(GameObject tabToOpen)
    {
        // Every tab is hidden first so that only the requested one stays visible.
        foreach(GameObject tab in tabs) { tab.SetActive(false); }
        tabToOpen.SetActive(true);
    }

    public void FinishCustomization()
    {
        // Save color data into the saves
        string[] color_data;
        // Reads the existing file and overwrites only indices 0 to 8, so any extra lines are kept.
        color_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_colors.txt");

        color_data[0] = color1_rSlider.value.ToString();
        color_data[1] = color1_gSlider.value.ToString();
        color_data[2] = color1_bSlider.value.ToString();
        color_data[3] = color2_rSlider.value.ToString();
        color_data[4] = color2_gSlider.value.ToString();
        color_data[5] = color2_bSlider.value.ToString();
        color_data[6] = color3_rSlider.value.ToString();
        color_data[7] = color3_gSlider.value.ToString();
        color_data[8] = color3_bSlider.value.ToString();

        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\dog_colors.txt", color_data);

        // Save name data into the saves
        string[] name_data;
        name_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_name.txt");
        name_data[0] = nameInput.text;
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\dog_name.txt", name_data);

        // Save the game's initalization state
        string[] info;
        info = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\general_save.txt");
        // Marks setup as done so that the main menu skips the customizer from now on.
        info[0] = "1";
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\general_save.txt", info);

        // Loads only after all three files have been written.
        SceneManager.LoadScene(gameScene);
    }
}
