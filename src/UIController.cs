/*
 * Quits the application when X is pressed.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    void Update()
    { 
        if(Input.GetKeyDown(KeyCode.X))
        {
            print("Quit");
            Application.Quit();
        }

    }
}
