/*
 * Counts down delayTimer, and each time it runs out, spawns one copy of the cars prefab at the
 * spawner's height and depth, then restarts the countdown.
 */
using UnityEngine;

namespace car_race
{
    public class TreeSpawnright : MonoBehaviour
    {
        public GameObject cars;

        private float maxPos;

        public float delayTimer;
        private float timer;

        public static TreeSpawnright Instace { get; private set; }

        private void Start()
        {
            Instace = this;
            timer = delayTimer;
        }

        private void Update()
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                // Both range bounds are 2.42, so every spawn lands at x = 2.42.
                var spawnPosition = new Vector3(
                    Random.Range(2.42f, 2.42f),
                    transform.position.y, transform.position.z
                );

                Instantiate(cars, spawnPosition, transform.rotation);
                timer = delayTimer;
            }
        }
    }
}
