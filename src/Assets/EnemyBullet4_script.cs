/*
 * Falling enemy bullet. If EnemyBullet2 has raised its shared check flag, it drops one item at
 * spawn, a Bullet or a Point with equal odds. It then clears the flag and timer so the next drop
 * waits another Waitingtime.
 */
using UnityEngine;

public class EnemyBullet4 : MonoBehaviour
{
    private int i;
    
    private float speed;

    public GameObject Bullet;
    public GameObject Point;

    void Start()
    {
        // The integer overload excludes the upper bound, so i is 0 or 1.
        i = Random.Range(0, 2);
        
        speed = 1.6f;
        
        Destroy(gameObject, 5.0f);

        if(EnemyBullet2.check == true)
        {
            if(i == 0)
                Instantiate(Bullet, transform.position, new Quaternion(0, 0, 0, 0));
            else if(i == 1)
                Instantiate(Point, transform.position, new Quaternion(0, 0, 0, 0));

            EnemyBullet2.check = false;
            EnemyBullet2.timer = 0;
        }
    }

    void Update()
    {
        transform.Translate(Vector2.down * speed * Time.deltaTime);
    }
}
