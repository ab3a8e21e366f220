/*
 * Bullet that picks left or right once in Start, each with equal odds since i is 0 or 1. It then
 * slides that way at 2 units per second until it is destroyed after 3 seconds.
 */
using UnityEngine;

public class EnemyBullet5 : MonoBehaviour
{
    private float speed;
    private int i;
    
    void Start()
    {
        speed = 2.0f;
        
        i = Random.Range(0, 2);
        Destroy(gameObject, 3.0f);
    }
    
    void Update()
    {
        if(i == 0)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        else if(i == 1)
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        }
    }
}
