/*
 * Player controller that moves with the Horizontal and Vertical axes. It fires a Bullet on keypad
 * 8, 4, 6 or 2 and stores the heading in the static direction that Bullet reads. It also adjusts
 * HP on contact with Enemy or Point triggers and shows the value on a Text. HP is static, so all
 * instances share one value, and it outlives a destroyed Player object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public static int HP = 100;
    public int speed;
    public GameObject Bullet;
    public static int direction;     // 0 == North, 1 == West, 2 == East, 3 == South
    public Text HP_T;

    void Start()
    {
        // The Text must be on this same GameObject, and any value assigned to HP_T beforehand is
        // replaced here.
        HP_T = this.GetComponent<Text>();
    }

    void Update()
    {
        if(HP <= 0)
            Destroy(gameObject);

        // GetAxis yields -1 to 1, so scaled by deltaTime and speed a fully held axis moves speed
        // units per second.
        float horizontal = Input.GetAxis("Horizontal") * Time.deltaTime;
        transform.Translate(Vector3.right * horizontal * speed);
        
        float vertical = Input.GetAxis("Vertical") * Time.deltaTime;
        transform.Translate(Vector3.up * vertical * speed);
        
        if(Input.GetKeyDown(KeyCode.Keypad8))
        {
            Instantiate(Bullet, transform.position, new Quaternion(0, 0, 0, 0));
            // direction is set after Instantiate, but the new Bullet's Start runs later, before
            // its first Update, so it still reads this value.
            direction = 0;
        }
        else if(Input.GetKeyDown(KeyCode.Keypad4))
        {
            Instantiate(Bullet, transform.position, new Quaternion(0, 0, 0, 0));
            direction = 1;
        }
        else if(Input.GetKeyDown(KeyCode.Keypad6))
        {
            Instantiate(Bullet, transform.position, new Quaternion(0, 0, 0, 0));
            direction = 2;
        }
        else if(Input.GetKeyDown(KeyCode.Keypad2))
        {
            Instantiate(Bullet, transform.position, new Quaternion(0, 0, 0, 0));
            direction = 3;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.tag == "Enemy")
        {
            // Each Enemy contact costs one point, so a full 100 lasts for 100 hits.
            HP -= 1;
            HP_T.text = "HP : " + HP;
        }
        if(other.transform.tag == "Point")
        {
            // Healing stops at 100: at HP 99 a Point raises it to 100, and at 100 it stays there.
            if(HP < 100)
                HP += 1;
            HP_T.text = "HP : " + HP;
        }
    }
}
