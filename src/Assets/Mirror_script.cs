/*
 * Moves along its local x axis at 5.3 units per second and turns half a circle once its x leaves
 * -2.5 to 2.5, so it swings back across that band.
 */
using UnityEngine;

public class Mirror1 : MonoBehaviour
{
    private float speed;

    void Start()
    {
        speed = 5.3f;
    }

    void Update()
    {
        if(transform.position.x < -2.5 || transform.position.x > 2.5)
            transform.Rotate(new Vector3(0, 0, 180), Space.Self);
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }
}
