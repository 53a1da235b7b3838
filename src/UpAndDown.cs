using UnityEngine;


/// <summary>
/// Drifts left like Parallax and bobs vertically using a sine wave.
/// </summary>
public class UpAndDown : MonoBehaviour
{
    public float depth = 1;
    public float amplitude = 0.5f;
    public float frequency = 1;
    private Player player;

    void Awake()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       float factor = player.velocity.x / (depth * 5);
        Vector2 position = transform.position;
        position.x -= factor * Time.deltaTime;

        // Adds the sine offset each frame to the current position, so it accumulates instead of
        // oscillating around a base.
        position.y += Mathf.Sin(Time.fixedTime * Mathf.PI * frequency) * amplitude * 0.1f;
        transform.position = position;
        
    }
}
