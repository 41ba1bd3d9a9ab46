using UnityEngine;
using UnityEngine.SceneManagement;

public class BtnLoadsScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The scene name must match a scene included in the build.
    /// </summary>
    public void LoadScene(string scenestring)
    {
        SceneManager.LoadScene(scenestring);
    }
}
