/*
 * Enemy bullet that travels along its local down axis, changes course when it touches
 * reflector-tagged triggers, and removes itself after 10 seconds.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float speed;

    void Start()
    {
        Destroy(gameObject, 10.0f);
    }

    void Update()
    {
        transform.Translate(Vector2.down * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.tag == "Reflect")
        {
            Debug.Log("Enter");
            // Rotating in its own space changes the axis Update translates along, so the path
            // bends by 90 degrees from this frame on.
            transform.Rotate(new Vector3(0, 0, 90), Space.Self);
        }
        if(other.transform.tag == "Reflect2")
        {
            Debug.Log("Enter");
            // Both branches turn the bullet half a circle, reversing its course whichever side of
            // x = 0 the reflector is on.
            if(other.transform.position.x >= 0)
                transform.Rotate(new Vector3(0, 0, 180), Space.Self);
            else if(other.transform.position.x < 0)
                transform.Rotate(new Vector3(0, 0, -180), Space.Self);
        }

        if(other.transform.tag == "Player")
        {
            Debug.Log("Dead");
        }
    }
}
