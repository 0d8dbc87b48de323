/*
 * Spawns one random coin prefab on a fixed interval at a random horizontal position on the
 * spawner's row. Update counts the timer down by frame time, spawns when it reaches zero and then
 * resets it, so the first coin appears one full interval after Start.
 */
using UnityEngine;

namespace car_race
{
    public class CoinSpaws : MonoBehaviour
    {
        public float spawnInterval;



        public GameObject[] spawnPrefabs;

        int coinnumber;
        float maxpos;

        float timer;
        void Start()
        {
            timer = spawnInterval;
        }
        void Update()
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                Vector3 position = new Vector3(UnityEngine.Random.Range(-1.6f, 1.6f), transform.position.y, transform.position.z);
                // Random.Range with integers excludes the upper bound, so this yields 0 to 19. The
                // four buckets of five values give each prefab a one-in-four chance; for example,
                // 12 falls in the third bucket and picks index 2. spawnPrefabs needs at least four
                // entries.
                coinnumber = Random.Range(0, 20);
                if (coinnumber < 5)
                {
                    coinnumber = 0;
                }
                else if (coinnumber < 10)
                {
                    coinnumber = 1;
                }
                else if (coinnumber < 15)
                {
                    coinnumber = 2;
                }
                else
                {
                    coinnumber = 3;
                }
                Instantiate(spawnPrefabs[coinnumber], position, transform.rotation);



                timer = spawnInterval;
            }
        }
    }
}
