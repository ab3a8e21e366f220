/*
 * Spawner that instantiates the EnemyBullet prefab at its own position each time more than
 * waitingTime seconds have passed.
 */
using UnityEngine;

public class GM : MonoBehaviour
{
    public GameObject EnemyBullet;
    private float timer;
    public float waitingTime;

    void Start()
    {
        timer = 0;
    }
    void Update()
    {
        timer += Time.deltaTime;
        if(timer > waitingTime)
        {
            Instantiate(EnemyBullet, transform.position, Quaternion.identity);
            // Resetting to 0 drops any overshoot, so each interval runs slightly longer than
            // waitingTime.
            timer = 0;
        }
    }
}
