using UnityEngine;

public class BulletScript : MonoBehaviour
{
    Rigidbody2D rb;
    public float velX = 5f;
    public float velY;
    public float decayTime;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
    }

    // Update is called once per frame
    void Update()
    {

        Destroy(gameObject, decayTime);
        
        
    }

    private void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.name != "spider")
        {
        }
    }
}
