using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LoadName : MonoBehaviour
{
    // The text object that displays the saved name
    public Text displayText;
    // Start is called before the first frame update
    void Start()
    {
        string[] name_data;
        name_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_name.txt");
        // The first line is the name; the default file gives an empty string here.
        displayText.text = name_data[0];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
