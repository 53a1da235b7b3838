/*
 * When something enters this trigger, the object removes itself if the other object is tagged
 * MainPlayer, and it makes the shared "Square" overlay more opaque.
 */
using UnityEngine;

public class OnCollisionBlack : MonoBehaviour
{
    SpriteRenderer overlay;
    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        print("colliding");

        if(collision.gameObject.tag == "MainPlayer")
        {
            Destroy(this.gameObject);
           
           
        }
        // Destroy takes effect at the end of the frame, so this still runs. It runs for any
        // collider, whatever its tag.
        overlay = GameObject.Find("Square").GetComponent<SpriteRenderer>();
        if(overlay.color.a < 1)
        {
            overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b, overlay.color.a + 0.1f);
        }
        
        
        
    }
}
