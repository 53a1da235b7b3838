/*
 * Both public methods do the same thing: log a click and load the scene named MainScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayAgain : MonoBehaviour
{
    public void StartAgain()
    {
        print("clicked");
        SceneManager.LoadScene("MainScene");
    }

    public void StartAgain2()
    {
        print("clicked");
        SceneManager.LoadScene("MainScene");
    }


}
