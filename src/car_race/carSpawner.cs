/*
 * Spawns a randomly chosen car prefab every delayTimer seconds at a random x between -1.642 and
 * 1.21, keeping the spawner's own y, z and rotation.
 */
using UnityEngine;

namespace car_race
{
    public class carSpawner : MonoBehaviour
    {
        public GameObject[] cars;

        private int carNo;
        private float maxPos;

        public float delayTimer;
        private float timer;

        public static carSpawner Instace { get; private set; }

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
                var spawnPosition = new Vector3(
                    Random.Range(-1.642f, 1.21f),
                    transform.position.y, transform.position.z
                );

                // The integer Range excludes its upper bound and gives 0 to 6, so cars needs at
                // least seven entries.
                carNo = Random.Range(0, 7);
                Instantiate(cars[carNo], spawnPosition, transform.rotation);
                timer = delayTimer;
            }
        }
    }
}
