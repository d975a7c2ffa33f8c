using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlatformerCharacter2D : MonoBehaviour
{
    [SerializeField] private float m_MaxSpeed = 10f;                    // The fastest the player can travel in the x axis.
    [SerializeField] private float m_JumpForce = 400f;                  // Amount of force added when the player jumps.
    [Range(0, 1)] [SerializeField] private float m_CrouchSpeed = .36f;  // Amount of maxSpeed applied to crouching movement. 1 = 100%
    [SerializeField] private bool m_AirControl = false;                 // Whether or not a player can steer while jumping;
    [SerializeField] private LayerMask m_WhatIsGround;                  // A mask determining what is ground to the character
    
    [SerializeField] private GameObject bullet;
    private Vector2 bulletPos;
    public float fireRate = 0.5F;
    private float nextFire;
    
	private Transform m_GroundCheck;    // A position marking where to check if the player is grounded.
	const float k_GroundedRadius = .2f; // Radius of the overlap circle to determine if grounded
	private bool m_Grounded;            // Whether or not the player is grounded.
	private Transform m_CeilingCheck;   // A position marking where to check for ceilings
	const float k_CeilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up
	private Animator m_Anim;            // Reference to the player's animator component.
	private Rigidbody2D m_Rigidbody2D;
	private bool m_FacingRight = true;  // For determining which way the player is currently facing.
    public bool isFalling = true;
    private enum Direction {Left, Right, Up, Down};

            [SerializeField]
            private Direction lastDirection;

    private enum Location {Floor, Wall, Ceiling,Falling};
    private Location location;
    public bool onFloor;
    public bool onWall;
    public bool onLeftWall;
    public bool onRightWall;
    public bool onCeiling;

    AudioSource audio;

	AudioSource spiderWalking;

	private void Awake()
	{
		m_GroundCheck = transform.Find("GroundCheck");
        m_CeilingCheck = transform.Find("CeilingCheck");
		m_Anim = GetComponent<Animator>();
	    m_Rigidbody2D = GetComponent<Rigidbody2D>();
        location = Location.Floor;

        isFalling = true;
		
		spiderWalking = GetComponent<AudioSource>();
		spiderWalking.Play();
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Floor" || other.CompareTag("Prop"))
        {
            if (isFalling)
            {
                m_Anim.SetTrigger("Land");
            }
            onFloor = true;
            isFalling = false;
        }
        else if (other.name == "Left Wall")
        {
            onLeftWall = true;
            onWall = true;
            m_Rigidbody2D.velocity = new Vector2(0, -100);
        }
        else if (other.name == "Right Wall")
        {
            onWall = true;
            onRightWall = true;
            m_Rigidbody2D.velocity = new Vector2(0, -100);
        }
        else if (other.name == "Ceiling")
        {
            onCeiling = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "Floor" || other.CompareTag("Prop"))
        {
            onFloor = false;
        }
        else if (other.name == "Left Wall")
        {
            onLeftWall = false;
            onWall = false;
            onFloor = false;
        }
        else if (other.name == "Right Wall")
        {
            onWall = false;
            onRightWall = false;
            onFloor = false;
        }
        else if (other.name == "Ceiling")
        {
            onCeiling = false;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "Floor" || other.CompareTag("Prop"))
        {
            isFalling = false;
        }
        else if (other.name == "Left Wall")
        {
        }else if (other.name == "Right Wall")
        {
        }
        else if (other.name == "Ceiling")
        {
        }
    }

	private void FixedUpdate()
	{
		m_Grounded = false;
        if (onWall)
        {
            m_Rigidbody2D.gravityScale = 0;//Ground spider on wall (also rotate)
        }
        else if (onCeiling)
        {
            m_Rigidbody2D.gravityScale = -20;       //For ceiling spider normal gravity will direct to ceiling
        }
        else if (onFloor || isFalling)
        {
            m_Rigidbody2D.gravityScale = 50;       //Normal for spider floor gravity much higher to prevent bounce off floor
        }

        if (onCeiling)
        {
            m_Rigidbody2D.rotation = 180;          //Ceiling spider rotation
        }
        else if (onLeftWall)
        {
            m_Rigidbody2D.rotation = -90;          //Left wall spider rotation
        }
        else if (onRightWall)
        {
           m_Rigidbody2D.rotation = 90;           //Right wall spider rotation
        }
        else
        {
            m_Rigidbody2D.rotation = 0;            //Normal rotation floor
        }


        if (Input.GetKeyDown(KeyCode.LeftShift) && Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
        }
    }

    public void fire()
    {
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            float bulletXOffset = 1.0F;
            float bulletYOffset = 1.0F;
            float angle = 0;

            bulletPos = transform.position;

            Vector2 direction;

            if ((onFloor && lastDirection == Direction.Right) || (onCeiling && lastDirection == Direction.Right))
            {
                bulletPos = bulletPos + new Vector2(bulletXOffset, 0);
                direction = Vector2.right;
                angle = -90;
            }
            else if ((onFloor && lastDirection == Direction.Left) || (onCeiling && lastDirection == Direction.Left))
            {

                bulletPos = bulletPos + new Vector2(-bulletXOffset, 0);
                direction = Vector2.left;
                angle = 90;
            }
            else if (onLeftWall)
            {
                bulletPos = bulletPos + new Vector2(bulletYOffset, 0);
                direction = Vector2.right;
                angle = -90;
            }
            else if (onRightWall)
            {
                bulletPos = bulletPos + new Vector2(-bulletYOffset, 0);
                direction = Vector2.left;
                angle = 90;
            }
            else
            {
                direction = Vector2.up;
            }

            Rigidbody2D silkBullet;
            silkBullet = Instantiate(bullet, bulletPos, Quaternion.identity).GetComponent<Rigidbody2D>();
            silkBullet.velocity = direction * 20;
            silkBullet.rotation = angle;

        }
    }


    public void drop()
    {
        onCeiling = false;
        isFalling = true;
        
    }

	public void Move(float move, float v, bool crouch, bool jump)
	{
        if(Mathf.Abs(move) > 0.5 || Mathf.Abs(v) > 0.5)
		{
			spiderWalking.volume = 1;
		}
		else
		{
			spiderWalking.volume = 0;
		}

        if (move > 0.5f)
        {
            lastDirection = Direction.Right;
        }
        if(move < -0.5f)
        {
            lastDirection = Direction.Left;
        }
        if(v > 0.5f)
        {
            lastDirection = Direction.Up;
        }
        if (v < -0.5f)
        {
            lastDirection = Direction.Down;
        }
        if (onWall == false)
        {
            v = 0; //Prevent spider going up wall for floot/ceiling as no animation for this. Only allows you to use 'climb' on a wall
        }
        if(onFloor == false && onCeiling == false && onLeftWall && move > 0)
        {
            move = 0;
        }
        if (onFloor == false && onCeiling == false && onRightWall && move < 0)
        {
            move = 0;
        }

        m_Anim.SetBool("IsFalling", isFalling);//If the spider is falling play falling animation and do not allow the spider to move

        if (isFalling)
        {
            //if spider jumps on floor left or right walking anims temporarily false
            m_Anim.SetBool("WalkLeft", false);
            m_Anim.SetBool("WalkRight", false);
        }
        else if (onFloor)
        {
            if (move < -0.5f)
            {
                m_Anim.SetBool("WalkLeft", true);
                m_Anim.SetBool("WalkRight", false);
            }
            else if (move > 0.5f)
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", true);
            }
            else
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", false);
            }
        }
        else if (onLeftWall)
        {
            if (v < -0.5f)
            {
                m_Anim.SetBool("WalkLeft", true);
                m_Anim.SetBool("WalkRight", false);
            }
            else if (v > 0.5f)
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", true);
            }
            else
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", false);
            }
        }
        else if (onRightWall)
        {
            if (v > 0.5f)
            {
                m_Anim.SetBool("WalkLeft", true);
                m_Anim.SetBool("WalkRight", false);
            }
            else if (v < -0.5f)
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", true);
            }
            else
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", false);
            }
        }
        else if (onCeiling)
        {
            if (move > 0.5f)
            {
                m_Anim.SetBool("WalkLeft", true);
                m_Anim.SetBool("WalkRight", false);
            }
            else if (move < -0.5f)
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", true);
            }
            else
            {
                m_Anim.SetBool("WalkLeft", false);
                m_Anim.SetBool("WalkRight", false);
            }
        }
        else
        {
            m_Anim.SetBool("WalkLeft", false);
            m_Anim.SetBool("WalkRight", false);
        }
		
        // Only control the player if grounded or airControl is turned on
        if (isFalling)
        {
            m_Rigidbody2D.velocity = new Vector2(move * m_MaxSpeed * 0.1f, v * m_MaxSpeed);
        }
        else
        {
            m_Rigidbody2D.velocity = new Vector2(move * m_MaxSpeed, v * m_MaxSpeed);
        }

        if (m_Grounded || m_AirControl)
		{
			// Reduce the speed if crouching by the crouchSpeed multiplier
			move = (crouch ? move*m_CrouchSpeed : move);
            m_Anim.SetFloat("Speed", Mathf.Abs(move));

            

            m_Rigidbody2D.velocity = new Vector2(move * m_MaxSpeed, v * m_MaxSpeed);
			
			// If the input is moving the player right and the player is facing left...
			if (move > 0 && !m_FacingRight)
			{
				// ... flip the player.
				Flip();
			}
			// Otherwise if the input is moving the player left and the player is facing right...
			else if (move < 0 && m_FacingRight)
			{
				// ... flip the player.
				Flip();
			}
		}

		
		if (m_Grounded && jump && m_Anim.GetBool("Ground"))
		{
			// Add a vertical force to the player.
			m_Grounded = false;
			m_Anim.SetBool("Ground", false);
			m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
		}
	}


	private void Flip()
	{
		// Switch the way the player is labelled as facing.
		m_FacingRight = !m_FacingRight;

		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
