/*
 * Ends the run when the player collides with an object tagged "Enemy Car". It plays the crash
 * sound, disables the player's box collider and calls iuManager's game over.
 */
using UnityEngine;

namespace car_race
{
    public class DeathCollider : MonoBehaviour
    {
        public BoxCollider2D player;

        void Start()
        {
            player.enabled = true;
        }

        void Update()
        {

        }
        void OnCollisionEnter2D(Collision2D col)
        {
            Debug.LogError("==========> DeathController : Car CollisionEnter : name===> " + col.gameObject.name);

            if (col.gameObject.tag == "Enemy Car")
            {
                Debug.Log("CarCrash Sound 2 : play ");
                AudioManager.Instance.playCarCrashSound();

                // With the collider disabled, the car stops taking further hits after the first
                // crash.
                player.enabled = false;
                iuManager.Instance.gameOverActivated();
            }
        }
    }
}
