using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public string customizer, gameScene;
    public GameObject setting;
    public GameObject dataReset;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenGame()
    {
        // Read the save information
        string[] info;
        // Any first line other than "0" counts as initialized, including an empty or unexpected
        // value.
        info = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\general_save.txt");

        // If the game hasn't been initialized yet:
        if (info[0] == "0") { SceneManager.LoadScene(customizer); }

        // If the game has been already initialized:
        else { SceneManager.LoadScene(gameScene); }
    }

    public void OpenSettings()
    {
        setting.SetActive(true);
    }

    public void CloseSettings()
    {
        setting.SetActive(false);
    }

    public void QuitTheGame()
    {
        Application.Quit();
    }

    // The Screen Resolution Options
    public void Fullscreen768()
    {
        // Fixed presets: width and height in pixels, with true meaning fullscreen.
        Screen.SetResolution(1360,  768, true);
    }

    public void Fullscreen900()
    {
        Screen.SetResolution(1600,  900, true);
    }

    public void Fullscreen1080()
    {
        Screen.SetResolution(1920, 1080, true);
    }

    public void Fullscreen1440()
    {
        Screen.SetResolution(2560, 1440, true);
    }

    public void FullscreenUltrawide()
    {
        Screen.SetResolution(2560, 1080, true);
    }

    public void Windowed()
    {
        Screen.SetResolution(1080,  500, false);
    }

    /// <summary>
    /// Resets the saves in place to the same defaults CreateSaveDataFiles writes; the files must
    /// already exist and the colors file needs at least nine lines.
    /// </summary>
    public void EraseData()
    {
        // Erase the information from the name file
        string[] name_data;
        name_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_name.txt");
        name_data[0] = "";
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\dog_name.txt", name_data);

        // Erase the information from the colors file
        string[] color_data;
        color_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_colors.txt");
        color_data[0] = "1";
        color_data[1] = "1";
        color_data[2] = "1";
        color_data[3] = "1";
        color_data[4] = "1";
        color_data[5] = "1";
        color_data[6] = "1";
        color_data[7] = "1";
        color_data[8] = "1";
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\dog_colors.txt", color_data);

        // Erase the information from the system files
        string[] info;
        info = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\general_save.txt");
        // Setting this back to 0 makes the next OpenGame go to the customizer.
        info[0] = "0";
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\general_save.txt", info);

        // Make the confirmation text appear to tell the player that the data has been erased
        dataReset.SetActive(true);
        Debug.Log("All data has been reset.");
    }
}
