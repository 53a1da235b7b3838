/*
 * Runs the player's jump physics and forward speed, and ends the level by distance. Update reads
 * the Space key, which has to happen per frame. FixedUpdate then moves the player vertically, adds
 * velocity.x to a running distance and speeds the player up while grounded. Parallax objects read
 * velocity to scroll the scenery, since this code never changes position.x. Near the end of the
 * distance, the screen and the player fade to black and the music fades out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{
    public float gravity;
    public Vector2 velocity;
    public float distance;
    public bool isGrounded;
    public float maxXVelocity = 100;
    public float acceleration = 10;
    public float maxAcceleration = 10;
    public float groundHeight = 10;
    public float jumpVelocity = 20;
    public bool isHoldingJump;
    public float holdJumpTimer;
    public float maxHoldJumpTime = 0.4f;
    public float jumpGroundThreshold = 0.1f;
    private SpriteRenderer sceneSpriteRenderer;
    private SpriteRenderer playerSpriteRenderer;
    public AudioSource music;


    /// <summary>
    /// Each call sets both sprites to black and raises their alpha, by 0.01 for the scene overlay
    /// and by 0.05 for the player.
    /// </summary>
    void FadeToBlack()
    {
        sceneSpriteRenderer.color = new Color(0, 0, 0, sceneSpriteRenderer.color.a + 0.01f);
        playerSpriteRenderer.color = new Color(0, 0, 0, playerSpriteRenderer.color.a + 0.05f);
       
      
    }

    void Awake()
    {
        sceneSpriteRenderer = GameObject.Find("Square").GetComponent<SpriteRenderer>();
        playerSpriteRenderer = GameObject.Find("Player").GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update()
    {
        float heightAboveGround = Mathf.Abs(transform.position.y - groundHeight);
        // A jump is allowed when grounded or within jumpGroundThreshold of groundHeight.
        if(isGrounded || heightAboveGround <= jumpGroundThreshold)
        {
            if(Input.GetKeyDown(KeyCode.Space))
            {
                isGrounded = false;
                velocity.y = jumpVelocity;
                isHoldingJump = true;
                holdJumpTimer = 0;
            }
        }

        if(Input.GetKeyUp(KeyCode.Space))
        {
            isHoldingJump = false;
        }
    }

    void FixedUpdate()
    {
        Vector2 position = transform.position;
        if(!isGrounded)
        {
            // Holding Space extends the jump for up to maxHoldJumpTime seconds, and gravity is not
            // applied during that time.
            if(isHoldingJump)
            {
                holdJumpTimer += Time.fixedDeltaTime;
                if(holdJumpTimer >= maxHoldJumpTime)
                {
                    isHoldingJump = false;
                }
            }

            position.y += velocity.y * Time.fixedDeltaTime;
            if(!isHoldingJump)
            {
                // Gravity is added to velocity.y, so the player only falls back if gravity is
                // negative.
                velocity.y += gravity * Time.fixedDeltaTime;
            }
            // Landing snaps the player to groundHeight and resets the hold timer.
            if(position.y <= groundHeight)
            {
                position.y = groundHeight;
                isGrounded = true;
                holdJumpTimer = 0;
            }
            
        }

        distance += velocity.x * Time.fixedDeltaTime;
        // The fade starts once, on the first physics step at or past distance 6850.
        if(Mathf.FloorToInt(distance) >= 6850 && !IsInvoking("FadeToBlack"))
        {
            // The fade starts after a 1 s delay and repeats every 0.1 s, while the music fades to
            // 0 over 10 s.
            InvokeRepeating("FadeToBlack", 1f, 0.1f);
            StartCoroutine(FadeAudioSource.StartFade(music, 10, 0));
            
        }
        // At or past distance 6980 the End scene loads.
        if(Mathf.FloorToInt(distance) >= 6980)
        {
            SceneManager.LoadScene("End");
            
        }

        if(isGrounded)
        {
            float factor = velocity.x / maxXVelocity;
            // Acceleration shrinks as speed nears the maximum. For example, with velocity.x 50,
            // maxXVelocity 100 and maxAcceleration 10, acceleration is 5, which adds 0.1 per 0.02
            // s step.
            acceleration = maxAcceleration * (1 - factor);
            velocity.x += acceleration * Time.fixedDeltaTime;
            if(velocity.x >= maxXVelocity)
            {
               velocity.x = maxXVelocity;
            }

        }

        transform.position = position;
    }
}
