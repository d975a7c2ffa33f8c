using UnityEngine;

public class sadhousemateAnimation : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        SoundManagement.Instance.PlaySFXSound(34, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Player"){
            animator.SetTrigger("spit");
            SoundManagement.Instance.StopAllSounds();
            
        }


        other.gameObject.GetComponent<Animator>().SetTrigger("Curl");
        other.gameObject.SetActive(false);
        
    }
}
