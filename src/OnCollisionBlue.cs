/*
 * When something enters this trigger, the object removes itself if the other object is tagged
 * MainPlayer, and it tints the shared "Square" overlay toward blue.
 */
using UnityEngine;

public class OnCollisionBlue : MonoBehaviour
{
    SpriteRenderer overlay;
    private float colorFactor;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        print("colliding");

        if(collision.gameObject.tag == "MainPlayer")
        {
            Destroy(this.gameObject);
           
           
        }
        overlay = GameObject.Find("Square").GetComponent<SpriteRenderer>();
        colorFactor = 0.1f;
        // Blue rises 0.1 per hit until it passes 0.9. For example, 0.85 becomes 0.95, and after
        // that it stays the same.
        if(overlay.color.b > 0.9)
        {
            colorFactor = 0;
        }
        // Alpha is set to 0.3 on every hit, whatever it was before.
        overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b + colorFactor, 0.3f);
       
        
    }
}
