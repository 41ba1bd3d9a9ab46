using System.IO;
using UnityEngine;

/// <summary>
/// Applies the saved colors in the game scene, using the same material slots as Customization; the
/// renderer needs at least seven materials.
/// </summary>
public class LoadColors : MonoBehaviour
{
    public Renderer dogMesh;
    public Color color1, color2, color3;
    // Start is called before the first frame update
    void Start()
    {
        // Grab the data from the dog_colors.txt file and save them into the empty variables
        string[] color_data;
        // Needs nine lines in dog_colors.txt that float.Parse can read.
        color_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\dog_colors.txt");

        color1 = new Color(float.Parse(color_data[0]), float.Parse(color_data[1]), float.Parse(color_data[2]));
        dogMesh.materials[0].color = color1;
        color2 = new Color(float.Parse(color_data[3]), float.Parse(color_data[4]), float.Parse(color_data[5]));
        dogMesh.materials[1].color = color2;
        dogMesh.materials[6].color = color2;
        color3 = new Color(float.Parse(color_data[6]), float.Parse(color_data[7]), float.Parse(color_data[8]));
        dogMesh.materials[2].color = color3;
        dogMesh.materials[5].color = color3;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
