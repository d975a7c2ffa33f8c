/*
 * Every frame casts a ray straight down from the left foot and, if it finds nothing, from the
 * right foot, storing in a serialized flag whether any collider on the masked layers lay within
 * reach.
 */
using UnityEngine;

public class CharacterGrounding : MonoBehaviour
{
    [SerializeField] private Transform leftFoot;
    [SerializeField] private Transform rightFoot;

    [SerializeField] private float maxDistance;
    [SerializeField] private LayerMask layerMask;
    [SerializeField] private bool isGrounded;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckFootForGrounding(leftFoot);
        // The right foot is tested only after a miss, so the flag ends true when either foot finds
        // ground.
        if (!isGrounded)
        {
            CheckFootForGrounding(rightFoot);
        }
    }

    private void CheckFootForGrounding(Transform foot)
    {
        var hit = Physics2D.Raycast(foot.position, Vector2.down, maxDistance, layerMask);

        Debug.DrawRay(foot.position, Vector3.down * maxDistance, Color.red);

        if (hit.collider != null)
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }
    }
}
