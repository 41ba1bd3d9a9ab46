using System.IO;
using UnityEngine;

/// <summary>
/// Creates each save file with default values on first run; a file that already exists is left
/// untouched, so later reads find all three.
/// </summary>
public class CreateSaveDataFiles : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Check if there are no saved files of any type and create new ones if there aren't any.
        if (!File.Exists(Application.persistentDataPath + "\\SaveData\\dog_name.txt"))
            {
                Debug.Log("No dog_name.txt found anywhere in the system. Creating it now.");

                // Make the Data Directory if it doesn't already exist
                Directory.CreateDirectory(Application.persistentDataPath + "\\SaveData");
                // Create the file.
                using(StreamWriter sw = File.CreateText(Application.persistentDataPath + "\\SaveData\\dog_name.txt"))
                {
                    // Writes one empty line so that reading the file gives one element and index 0
                    // exists; an empty name keeps the finish button disabled.
                    sw.WriteLine("");
                }

                Debug.Log("Created " + Application.persistentDataPath + "\\SaveData\\dog_name.txt.");
            }
        else
            {
                Debug.Log("The dog_name.txt save file is there.");
        }

        if (!File.Exists(Application.persistentDataPath + "\\SaveData\\dog_colors.txt"))
            {
                Debug.Log("No dog_colors.txt found anywhere in the system. Creating it now.");

                // Make the Data Directory if it doesn't already exist
                Directory.CreateDirectory(Application.persistentDataPath + "\\SaveData");
                // Create the file.
                using(StreamWriter sw = File.CreateText(Application.persistentDataPath + "\\SaveData\\dog_colors.txt"))
                {
                    // Nine lines: red, green and blue for each of the three dog colors, in the
                    // order Customization and LoadColors read them. All 1 gives white.
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                    sw.WriteLine("1");
                }

                Debug.Log("Created " + Application.persistentDataPath + "\\SaveData\\dog_colors.txt.");
            }
        else
            {
                Debug.Log("The dog_colors.txt save file is there.");
        }

        if (!File.Exists(Application.persistentDataPath + "\\SaveData\\general_save.txt"))
            {
                Debug.Log("No general_save.txt found anywhere in the system. Creating it now.");

                // Make the Data Directory if it doesn't already exist
                Directory.CreateDirectory(Application.persistentDataPath + "\\SaveData");
                // Create the file.
                using(StreamWriter sw = File.CreateText(Application.persistentDataPath + "\\SaveData\\general_save.txt"))
                {
                    // 0 means customization has not been finished; MainMenuScript.OpenGame sends
                    // the player to the customizer on 0.
                    sw.WriteLine("0");
                }

                Debug.Log("Created " + Application.persistentDataPath + "\\SaveData\\general_save.txt.");
            }
        else
            {
            Debug.Log("The general_save.txt save file is there.");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
