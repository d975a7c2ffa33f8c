/*
 * Plays a win animation as a small string-keyed state machine, advanced each frame: after the
 * level is won, the object slides right, sinks, swaps its sprite for its first child, then rises
 * back.
 */
using UnityEngine;

public class PlatesIntoSink : MonoBehaviour
{
    public Transform[] positions;
    public float speed;
    public GameObject happy;
    public string animationState = "off";

    void Update()
    {
        if(animationState == "off" && LevelManager.Instance.HasWon == true)
        {
            animationState = "idle";
        }

        if(animationState == "idle")
        {
            transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
            // positions[0] gives both the x where the slide ends and the height where the later
            // rise stops; positions[1] gives the lowest y.
            if (transform.position.x >= positions[0].position.x)
            {
                animationState = "onSink";
            }
        }

        if(animationState == "onSink")
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - speed * Time.deltaTime, transform.position.z);
            if(transform.position.y <= positions[1].position.y)
            {
                animationState = "inSink";
                // Hiding the sprite and enabling the first child makes the child stand in for the
                // plates while they rise.
                GetComponent<SpriteRenderer>().enabled = false;
                this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        if(animationState == "inSink")
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
            if(transform.position.y >= positions[0].position.y)
            {
                // Zero speed freezes the rise, but the state stays inSink, so happy is re-enabled
                // every frame.
                speed = 0f;
            }

            happy.SetActive(true);
        }
    }
}
