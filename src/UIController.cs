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
        if(Input.GetKeyDown(KeyCode.X))
        {
            print("Quit");
            Application.Quit();
        }

    }
}
