using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof (PlatformerCharacter2D))]
public class Platformer2DUserControl : MonoBehaviour
{
    private PlatformerCharacter2D m_Character;
    private bool m_Jump;


    private void Awake()
    {
        
        m_Character = GetComponent<PlatformerCharacter2D>();
    }


    private void Update()
    {
        if (!m_Jump)
        {
            // Read the jump input in Update so button presses aren't missed.
            m_Jump = CrossPlatformInputManager.GetButtonDown("Jump");
        }
    }


    private void FixedUpdate()
    {
        
        bool fire = Input.GetButton("Fire1");
        // Read the inputs.
        float h = CrossPlatformInputManager.GetAxis("Horizontal");

		float v = CrossPlatformInputManager.GetAxis("Vertical");
		// Pass all parameters to the character control script.

        if (fire)
        {
            m_Character.fire();
        }

        if (m_Jump)
        {
            m_Character.drop();
        }

        m_Character.Move(h, v, false, false);//Move now only followed initial direction allowing to move up/down/left/right
        m_Jump = false;
    }


}
