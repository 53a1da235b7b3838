/*
 * End screen that fades the poem and loading texts in to full white. Pressing M shows "Loading..."
 * and loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadMainScene : MonoBehaviour
{
    private Text loadingText;
    private Text poemText;

    void FadeToAlphaOne()
    {
       
        // Each call sets both texts to white and raises their alpha by 0.01.
        loadingText.color = new Color(1, 1, 1, loadingText.color.a + 0.01f);
        poemText.color = new Color(1, 1, 1, poemText.color.a + 0.01f);

    }

    void Awake()
    {
         poemText = GameObject.Find("Poem").GetComponent<Text>();
         // The text in the "Again" object is the one relabelled when M is pressed.
         loadingText = GameObject.Find("Again").GetComponent<Text>();
    }
     public void Update()
    {
        // Each frame below alpha 1 adds another repeating call; at 1 they are all cancelled.
        if( poemText.color.a < 1 && loadingText.color.a < 1) {
            InvokeRepeating("FadeToAlphaOne", 0f, 3f);
        } else {
            CancelInvoke("FadeToAlphaOne");
        }
        
       
        if (Input.GetKeyDown(KeyCode.M))
        {
            print("pressed");
            loadingText.text = "Loading...";
            // Build index 0 is the same index the start menu is loaded from.
            SceneManager.LoadScene(0);
        }

    }
}
