using UnityEngine;

public class ambienceSoundDishes : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SoundManagement.Instance.PlayAmbienceSound(4, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
