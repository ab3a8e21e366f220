/*
 * Lays a ring of bullets around the field one at a time, then lets them move. check is a phase
 * counter: 0 top row, 1 right column, 2 bottom row, 3 left column, and 5 while the EnemyBullet3
 * copies move. i counts bullets within the current phase. EnemyBullet3 resets check to 0, which
 * starts the next ring with i already at 0.
 */
using UnityEngine;

public class Rain : MonoBehaviour
{
    public GameObject bullet;
    private float waitingTime;
    private float timer;
    public static int check;
    private int i;
    public static int Bulletcheck;

    void Start()
    {
        waitingTime = 1;
    }

    void Update()
    {
        timer += Time.deltaTime;
        // timer is never reset, so once the first second has passed, a bullet is placed every
        // frame.
        if(timer > waitingTime)
        {
            if(check == 0 && i < 18)
            {
                // Top row: 18 bullets at y 5, with x running from -2.7 to -2.7 + 17 × 0.3 = 2.4.
                Instantiate(bullet, new Vector3(-2.7f + i * 0.3f, 5.0f, 0), Quaternion.identity);
                i += 1;
                if(i >= 18)
                {
                    check = 1;
                    i = 0;
                }
            }

            // These are separate ifs, so when one phase ends, the next phase places its first
            // bullet in the same frame.
            if(check == 1 && i < 33)
            {
                // Right column: 33 bullets at x 2.7, with y running from 4.7 down to 4.7 − 32 ×
                // 0.3 = -4.9.
                Instantiate(bullet, new Vector3(2.7f, 4.7f - i * 0.3f, 0), Quaternion.identity);
                i += 1;
                if(i >= 33)
                {
                    check = 2;
                    i = 0;
                }
            }
            if(check == 2 && i < 18)
            {   
                // Bottom row: 18 bullets at y -5, with x running from 2.4 back to 2.4 − 17 × 0.3 =
                // -2.7.
                Instantiate(bullet, new Vector3(2.4f - i * 0.3f, -5, 0), Quaternion.identity);
                i += 1;
                if(i >= 18)
                {
                    check = 3;
                    i = 0;
                }
            }
            if(check == 3 && i < 32)
            {
                // Left column: 32 bullets at x -2.7, with y running from -4.4 up to -4.4 + 31 ×
                // 0.3 = 4.9.
                Instantiate(bullet, new Vector3(-2.7f, -4.4f + i * 0.3f, 0), Quaternion.identity);
                i += 1;
                if(i >= 32)
                {
                    // Phase 4 is never used, since 5 is the value EnemyBullet3 waits for.
                    // Bulletcheck gets 0 to 3, one direction shared by the whole ring.
                    check = 5;
                    i = 0;
                    Bulletcheck = Random.Range(0, 4);
                }
            }
            
        }
    }
    void shooting(){

    }
}
