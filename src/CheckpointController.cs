using UnityEngine;

public class CheckpointController : MonoBehaviour
{   
    public Sprite redFlag;      //Check inactive sprite
    public Sprite greenFlag;    //Check active sprite
    SpriteRenderer checkpointSpriteRenderer;    //Renderer for the sprite maintain in the checkpoints
    public bool checkpointReached;

    void Start()
    {
        // Requires a SpriteRenderer on the same object.
        checkpointSpriteRenderer = GetComponent<SpriteRenderer>();  //Get renderer for aplie the sprites acording to gameplay
    }

    private void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other) //Look player cross a checkpoint
    {
        // Only the Player tag counts; re-entering repeats the sprite swap and sound, since
        // checkpointReached is never checked.
        if(other.tag == "Player")
        {
            checkpointSpriteRenderer.sprite = greenFlag;
            checkpointReached = true;
            FindObjectOfType<AudioManager>().Play("checkpointEffect");
        }
    }
}
