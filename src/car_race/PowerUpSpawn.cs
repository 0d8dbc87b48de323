/*
 * Spawns a random power-up prefab on a fixed interval, at a random x between -1.7 and 1.7 on the
 * spawner's row.
 */
using UnityEngine;

namespace car_race
{
    public class PowerUpSpawn : MonoBehaviour
    {
        public float maxPos = 1.7f;
        public GameObject[] powerUp;
        int powerUpNo;
        public float delayTimer;
        float timer;
        void Start()
        {
            timer = delayTimer;
        }

        // Update is called once per frame
        void Update()
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                Vector3 position = new Vector3(UnityEngine.Random.Range(-1.7f, 1.7f), transform.position.y, transform.position.z);
                // The integer Range excludes 3, so only indices 0, 1 and 2 of powerUp are ever
                // spawned.
                powerUpNo = UnityEngine.Random.Range(0, 3);
                Instantiate(powerUp[powerUpNo], position, transform.rotation);
                timer = delayTimer;
            }
        }
    }
}
