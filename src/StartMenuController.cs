/*
 * Start menu that fades its three texts in to full white. Space shows "Loading..." and loads the
 * scene at build index 1, and X shows "Goodbye" and quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartMenuController : MonoBehaviour
{
    private Text menuText;
    private Text startText;
    private Text quoteText;

    void FadeToAlphaOne()
    {
        // Each call sets the text color to white and raises its alpha by 0.01.
        menuText.color = new Color(1, 1, 1, menuText.color.a + 0.01f);
        startText.color = new Color(1, 1, 1, startText.color.a + 0.01f);
        quoteText.color = new Color(1, 1, 1, quoteText.color.a + 0.01f);

    }

    void Awake()
    {
        startText = GameObject.Find("Start").GetComponent<Text>();
        menuText = GameObject.Find("Menu").GetComponent<Text>();
        quoteText = GameObject.Find("Quote").GetComponent<Text>();
    }

   public void Update()
    {
        // Each frame below alpha 1 adds another repeating call; at 1 they are all cancelled.
        if( startText.color.a < 1 && menuText.color.a < 1) {
            // The repeat starts at once and then runs every 3 s.
            InvokeRepeating("FadeToAlphaOne", 0f, 3f);
        } else {
            CancelInvoke("FadeToAlphaOne");
        }
        
       
        if (Input.GetKeyDown(KeyCode.Space))
        {
            menuText.text = "Loading...";
            // The scene is loaded by build index, not by name.
            SceneManager.LoadScene(1);
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            menuText.text = "Goodbye";
            // Application.Quit has no effect in the editor, so the "Goodbye" text stays on screen
            // there.
            Application.Quit();
        }
    }
}
