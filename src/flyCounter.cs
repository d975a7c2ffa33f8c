using UnityEngine;

public class flyCounter : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Its only effect: flags the attic as visited on start.
        GameManager.Instance.HasVisitedAttic = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
