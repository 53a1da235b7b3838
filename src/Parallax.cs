/*
 * Scrolls this object left in step with the player's horizontal speed, and a larger depth slows
 * the scroll.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
    public float depth = 1;
    private Player player;

    void Awake()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    

     void FixedUpdate()
    {
       float factor = player.velocity.x / (depth * 5);
        Vector2 position = transform.position;
        // For example, with velocity.x 50, depth 2 and fixedDeltaTime 0.02, factor is 5 and the
        // shift per step is 5 × 0.02 × 2.3 = 0.23.
        position.x -= factor * Time.fixedDeltaTime * 2.3f;
        transform.position = position;
        
    }
}
