/*
 * Removes scrolling objects that reach this collider: enemy cars, coins and the three power-up
 * tags are destroyed on collision, and objects tagged "objectDestroy" on both collision and
 * trigger contact.
 */
using UnityEngine;

namespace car_race
{
    public class EnemyDestroyer : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
        /// <summary>
        /// The tag checks are independent ifs, but each object has one tag, so at most one Destroy
        /// runs per contact.
        /// </summary>
        void OnCollisionEnter2D(Collision2D col)
        {
            if (col.gameObject.tag == "Enemy Car")
            {
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "coin")
            {
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "Double")
            {
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "Magnet")
            {
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "shield")
            {
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "objectDestroy")
            {
                Destroy(col.gameObject);
            }
        }
        /// <summary>
        /// Only "objectDestroy" is handled for triggers, so other tagged objects that pass through
        /// a trigger collider survive.
        /// </summary>
        void OnTriggerEnter2D(Collider2D col)
        {
            if (col.gameObject.tag == "objectDestroy")
            {
                Destroy(col.gameObject);
            }
        }
    }
}
