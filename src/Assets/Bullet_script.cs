/*
 * Player bullet that picks its heading once and then flies straight. Start turns it according to
 * Player.direction, and Update moves it along its local up axis, so that rotation alone sets the
 * course. The bullet is destroyed 10 seconds after it spawns.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public static float speed = 10.0f;

    void Start()
    {
        // Turning about z maps local up onto the heading. 90 degrees points it toward negative x,
        // 270 toward positive x, and 180 about x flips it downward.
        if (Player.direction == 0)
            transform.Rotate(new Vector3(0, 0, 0));
        else if (Player.direction == 1)
            transform.Rotate(new Vector3(0, 0, 90));
        else if (Player.direction == 2)
            transform.Rotate(new Vector3(0, 0, 270));
        else if (Player.direction == 3)
            transform.Rotate(new Vector3(180, 0, 0));

        Destroy(gameObject, 10.0f);
        
    }
    void Update()
    {
        // Translate works in local space by default, so the same up vector follows whichever
        // rotation Start applied.
        if (Player.direction == 0)
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        else if (Player.direction == 1)
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        else if (Player.direction == 2)
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        else if (Player.direction == 3)
            transform.Translate(Vector2.up * speed * Time.deltaTime);        
    }
}
