using UnityEngine;

public class dishesMusic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SoundManagement.Instance.PlayAmbienceSound(0, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
