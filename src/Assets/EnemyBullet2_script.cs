/*
 * Enemy that homes in on target and spawns an EnemyBullet prefab every frame. It is removed once
 * 100 Player_Bullet contacts drain its hp. Its static timer and check act as a shared drop flag:
 * timer grows here until it reaches Waitingtime, check turns true, and EnemyBullet4 reads and
 * clears both.
 */
using UnityEngine;

public class EnemyBullet2 : MonoBehaviour
{
    public Transform target;
    public GameObject EnemyBullet;
    public static float  timer;
    public static float Waitingtime;
    public static bool check;
    private float speed = 1.0f;
    private float hp = 100;
    
    void Start()
    {
        speed = 3.0f;
        Waitingtime = 0.065f;
    }

    void Update()
    {
        // Destroy takes effect at the end of the frame, so the rest of this Update still runs once
        // after hp reaches 0.
        if(hp<=0)
            Destroy(gameObject);
        Instantiate(EnemyBullet, transform.position, new Quaternion(0, 0, 0, 0));
        // LookAt aims local z at the target, and the -90 degree turn about y brings local x onto
        // that line, so moving right heads straight at it.
        transform.LookAt(target.transform.position);
        transform.Rotate(new Vector3(0, -90f, 0), Space.Self);
        transform.Translate(Vector3.right * speed * Time.deltaTime);
        timer += Time.deltaTime;
        if(timer >= Waitingtime)
        {
            check = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.tag == "Player")
        {
            Debug.Log("Dead2");
        }

        if(other.tag == "Player_Bullet")
        {
            hp-=1.0f;
            Debug.Log(hp);
        }
    }
}
