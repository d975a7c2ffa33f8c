using UnityEngine;

public class legFollower : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
    }

    void OnDestroy()
    {
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 theMousePosition;
        theMousePosition = Input.mousePosition;

        theMousePosition = Camera.main.ScreenToWorldPoint(theMousePosition);
        theMousePosition.z = 10;

        transform.position = Vector2.Lerp(transform.position, theMousePosition, 0.1f);
    }
}
