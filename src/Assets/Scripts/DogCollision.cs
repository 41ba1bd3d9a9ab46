using UnityEngine;

public class DogCollision : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recent NPC entered; isCollidingNpc is cleared when any Npc trigger is
    /// exited.
    /// </summary>
    public GameObject collidedDog, talkBubble;
    public bool isCollidingNpc;
    public PauseScript pauseController;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When you press "E" to talk to a dog...
        if (Input.GetKeyDown(KeyCode.E) && isCollidingNpc)
        {
            // 1. Trigger the Dialogue code of that dog
            // 2. Disable the talk bubble for the talked to dog
            // 3. Disable the Player Movement so you can't move when on the Dialogue window
            // 4. Disable the Pause option when on the dialogue window.

            collidedDog.GetComponent<StartDialogue>().StartTalk();

            talkBubble.SetActive(false);

            // Movement stays off while the dialogue is up; DialogueScript turns it back on when
            // Enter is pressed.
            GetComponent<TPMPlayerMove>().enabled = false;

            // Stops Escape from opening the pause menu over the dialogue.
            pauseController.canPause = false;
        }
    } 

    // When you trigger a collision with an NPC...
    public void OnTriggerEnter(Collider coll)
    {
        // 1. Grab the NPC you're colliding with in a variable
        // 2. Enable the dog's talk bubble
        // 3. Make sure the game registers that you're colliding with an NPC
        if (coll.gameObject.CompareTag("Npc"))
        {
            // This object needs a StartDialogue component, because pressing E looks it up.
            collidedDog = coll.gameObject;
            talkBubble.SetActive(true);
            isCollidingNpc = true;

        }    
    }

    public void OnTriggerExit(Collider coll)
    {
        // When you exit when an NPC...
        // 1. Disable the Dog's talk bubble once again
        // 2. Make sure the game registers that you're not colliding with an NPC anymore
        if (coll.gameObject.CompareTag("Npc"))
        {
            talkBubble.SetActive(false);
            isCollidingNpc = false;

        }   
    }
}
