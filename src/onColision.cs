/*
 * When something enters this trigger, the object removes itself if the other object is tagged
 * MainPlayer, and it makes the shared "Square" overlay more transparent.
 */
using UnityEngine;

public class onColision : MonoBehaviour
{
    SpriteRenderer overlay;
    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        print("colliding");

        if(collision.gameObject.tag == "MainPlayer")
        {
            Destroy(this.gameObject);
           
           
        }
        overlay = GameObject.Find("Square").GetComponent<SpriteRenderer>();
        // Every trigger entry lowers alpha by 0.15 while it is above 0, for example from 0.6 to
        // 0.45.
        if(overlay.color.a > 0)
        {
            overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b, overlay.color.a - 0.15f);
        }
        
        
        
    }
}
