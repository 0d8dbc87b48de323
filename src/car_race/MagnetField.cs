/*
 * Pulls every object tagged "coin" toward the player while the magnet flag is on, and turns that
 * flag on when a coin touches this field.
 */
using UnityEngine;

namespace car_race
{
    public class MagnetField : MonoBehaviour
    {

        public GameObject player;
        GameObject[] coins;

        void Start()
        {

        }

        void Update()
        {
            if (carController.Instance.magnetPowerUp)
            {
                coins = GameObject.FindGameObjectsWithTag("coin");
                foreach (GameObject coin in coins)
                {
                    // Moves each coin at most 5 units per second, so a coin that is 10 units away
                    // reaches the player after 2 seconds.
                    coin.transform.position = Vector2.MoveTowards(coin.transform.position, player.transform.position, 5 * Time.deltaTime);
                }
            }
        }
        void OnCollisionEnter2D(Collision2D col)
        {
            Debug.LogError("==========> MagnetField : Car CollisionEnter : name===> " + col.gameObject.name);
            if (col.gameObject.tag == "coin")
            {
                // This sets the flag directly, without starting carController's Magnet timer.
                carController.Instance.magnetPowerUp = true;
            }
        }
    }
}
