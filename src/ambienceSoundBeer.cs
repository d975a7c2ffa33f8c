using UnityEngine;

public class ambienceSoundBeer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SoundManagement.Instance.PlayAmbienceSound(6, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
