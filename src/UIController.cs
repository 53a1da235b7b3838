using UnityEngine;

/// <summary>
/// Quits the application on X.
/// </summary>
public class UIController : MonoBehaviour
{
    private Player player;

    void Awake()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    void Update()
    { 
        // Value is computed but not used.
        int distanceInt = Mathf.FloorToInt(player.distance);
        if(Input.GetKeyDown(KeyCode.X))
        {
            print("Quit");
            Application.Quit();
        }

    }
}
