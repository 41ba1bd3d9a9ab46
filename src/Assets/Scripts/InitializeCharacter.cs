using UnityEngine;

public class InitializeCharacter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // So the player can control my character
        Cursor.visible = false;
        // A hidden, locked cursor lets mouse movement drive the camera; PauseScript unlocks it
        // while paused.
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
