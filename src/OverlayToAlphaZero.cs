using UnityEngine;

public class OverlayToAlphaZero : MonoBehaviour
{
    private SpriteRenderer startOverlaySpriteRenderer;

    void FadeToAlphaZero()
    {
        // Each call drops alpha by 0.01 and forces the colour to black.
        startOverlaySpriteRenderer.color = new Color(0, 0, 0, startOverlaySpriteRenderer.color.a - 0.01f);
       
      
    }

   
    void Awake()
    {
         startOverlaySpriteRenderer = GameObject.Find("StartOverlay").GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame above alpha 0 registers another repeating call; at 0 they are all cancelled.
        if( startOverlaySpriteRenderer.color.a > 0) {
            InvokeRepeating("FadeToAlphaZero", 0.1f, 4f);
        } else {
            CancelInvoke("FadeToAlphaZero");
        }  
        
    }
}
