using UnityEngine;
using UnityEngine.UI;

public class StartDialogue : MonoBehaviour
{
    public DialogueScript dialogueController;
    [TextArea(15, 20)]
    public string dialogueText;
    public Text dialogueTextObj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // When you talk to the dog...
    // 1. Activate the UI Dialogue Panel
    // 2. Print the Dialogue in the dialogue panel
    public void StartTalk()
    {
        // Only shows the panel and the text; DogCollision disables movement and pausing, and
        // DialogueScript closes the panel on Enter.
        dialogueController.dialoguePanel.SetActive(true);

        dialogueTextObj.text = dialogueText;
    }
}
