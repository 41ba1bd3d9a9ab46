using UnityEngine;

public class DialogueScript : MonoBehaviour
{
    public GameObject dialoguePanel;
    public TPMPlayerMove character;
    public PauseScript pauseController;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // If Enter is pressed, close the dialogue panel, enable the player controls and allow pausing again.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Undoes what DogCollision does when talking starts: hides the panel, restores
            // movement and allows pausing again.
            dialoguePanel.SetActive(false);

            character.enabled = true;

            pauseController.canPause = true;
        }
    }
}
