/*
 * Destroys any object tagged Enemy Car that collides with the shield, logging the name of every
 * colliding object at error level.
 */
using UnityEngine;


namespace car_race
{
    public class ShieldCollider : MonoBehaviour
    {
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnCollisionEnter2D(Collision2D col)
        {
            Debug.LogError("==========> ShieldController : Car CollisionEnter : name===> " + col.gameObject.name);
            if (col.gameObject.tag == "Enemy Car")
            {
                Destroy(col.gameObject);
            }

        }
    }
}
