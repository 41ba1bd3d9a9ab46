using UnityEngine;

/// <summary>
/// DogCollision clears canPause during dialogue; isPaused tracks the menu so that Escape toggles
/// it.
/// </summary>
public class PauseScript : MonoBehaviour
{
    public bool canPause = true;
    public GameObject pauseMenu;
    public TPMPlayerMove player;
    public TPMCameraMove cam;
    public bool isPaused = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // If you're NOT on a dialogue AND the game is NOT paused
            if (canPause && isPaused == false)
            {
                // Disable the Player Controls
                player.enabled = false;
                // The camera is stopped too, so moving the mouse over the menu doesn't turn the
                // view.
                cam.enabled = false;

                // Activate the "Pause" window
                pauseMenu.SetActive(true);
                
                // Allow the player to move the cursor outside the game window as they're on the Pause window
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;

                // Make the game realize that it's paused so that the "Escape" code above isn't triggered.
                isPaused = true;
            }
            // However if the game is already paused...
            else if (isPaused)
            {
                // Execute the Unpause function
                Unpause();
            }
        }
    }

    // The Unpause function
    // 1. Enable the Player controls
    // 2. Disable the Pause Window
    // 3. Make the Cursor invisible and inside the game window again
    // 4. Make the game realize that the Pause window is deactivated and ready to activate the Pause window again.
    public void Unpause()
    {
        // Public, so it can be called from outside as well as by Escape.
        player.enabled = true;
        cam.enabled = true;

        pauseMenu.SetActive(false);

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        isPaused = false;
    }
}
