using UnityEngine;

public class spinningLogo : MonoBehaviour
{
    private bool spinWhichWay;
    // Start is called before the first frame update
    void Start()
    {
        spinWhichWay = Random.value > 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if(spinWhichWay){
        transform.Rotate(Vector3.back);
        }
        else{
            transform.Rotate(Vector3.forward);
        }
    }
}
