/*
 * Bullet placed by Rain that stays still until Rain.check becomes 5. It then moves in the one
 * direction Rain.Bulletcheck picks: 0 up, 1 down, 2 right, 3 left. Every copy reads the same
 * static values, so the whole ring moves together. The first copy whose own timer passes 5 seconds
 * sets Rain.check back to 0, which halts the others and lets Rain lay a new ring.
 */
using UnityEngine;

public class EnemyBullet3 : MonoBehaviour
{
    private float speed = 2.0f;
    private float timer;
    
    void Start()
    {
        Debug.Log(Rain.Bulletcheck);
        // The 10-second lifetime counts from spawn, not from when movement starts, so bullets
        // placed early in a ring have less life left by the time check reaches 5.
        Destroy(gameObject, 10.0f);
    }

    void Update()
    {
        
        if(Rain.check == 5 && Rain.Bulletcheck == 0)
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
            // The timer only advances on frames spent moving, and each copy keeps its own.
            timer += Time.deltaTime;
            if(timer > 5.0f)
            {
                Rain.check = 0;
                timer = 0;
            }
        }
        else if(Rain.check == 5 && Rain.Bulletcheck == 1)
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime);
            timer += Time.deltaTime;
            if(timer > 5.0f)
            {
                Rain.check = 0;
                timer = 0;
            }
        }
        else if(Rain.check == 5 && Rain.Bulletcheck == 2)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
            timer += Time.deltaTime;
            if(timer > 5.0f)
            {
                Rain.check = 0;
                timer = 0;
            }
        }
        else if(Rain.check == 5 && Rain.Bulletcheck == 3)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
            timer += Time.deltaTime;
            if(timer > 5.0f)
            {
                Rain.check = 0;
                timer = 0;
            }
        }
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.tag == "Player")
        {
            Debug.Log("Dead3");
        }
    }
}
