/*
 * Controls the player car. Each frame it moves the car by device tilt, or by the horizontal axis,
 * clamping x to the range -1.7 to 1.4. Collisions with pickups start timed coroutines for shield,
 * magnet and double coins, with durations read from prefs. Coins add to CoinsScript.Coins, raise
 * Score by 10 and report the total through menu. The magnet state also toggles the ObjectDestroy
 * objects each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace car_race
{
    public class carController : MonoBehaviour
    {
        [SerializeField] private AudioManager am;

        [Header("Player")]
        public Animator anim;
        public float carSpeed;
        public float maxPos = 1.7f;
        public GameObject car;

        [Header("PowerUp Shield")]
        public bool shieldPowerUp;
        public GameObject shield;
        public float shieldDuration;
        public GameObject shieldIcon;

        [Header("PowerUp Magnet")]
        public bool magnetPowerUp;
        public float MagnetDuration;
        public GameObject magnet;
        public GameObject[] ObjectDestroy;

        [Header("PowerUp 2x")]
        public bool doubleCoins;
        public float doubleCoinsDuration;
        public GameObject Doublecoins;
        public int coinsdouble;

        Vector3 position;

        bool currentPlatformAndroid;

        public static carController Instance { get; private set; }

        void Awake()
        {
            // Nothing in this class clears the flag, so Update takes the tilt branch.
            currentPlatformAndroid = true;
        }

        void Start()
        {
            // Starting by name lets StopCoroutine with the same string stop it.
            StartCoroutine("EngineSound");

            Instance = this;
            MagnetDuration = PlayerPrefs.GetFloat("magnet");
            doubleCoinsDuration = PlayerPrefs.GetFloat("doubleCoin");
            shieldDuration = PlayerPrefs.GetFloat("shield");

            anim = GetComponent<Animator>();
            position = transform.position;
            shieldIcon.SetActive(false);
            magnet.SetActive(false);
            Doublecoins.SetActive(false);
            ObjectDestroy[0].SetActive(true);
            ObjectDestroy[1].SetActive(true);
            ObjectDestroy[2].SetActive(true);
            ObjectDestroy[3].SetActive(true);
        }
        void Update()
        {
            if (currentPlatformAndroid && !iuManager.Instance.gameOver)
            {
                // Tilt x moves the car along its local x axis at carSpeed units per second.
                transform.Translate(new Vector2(Input.acceleration.x, 0) * Time.deltaTime * carSpeed);
            }
            else if (!iuManager.Instance.gameOver)
            {
                position.x += Input.GetAxis("Horizontal") * carSpeed * Time.deltaTime;
                position.x = Mathf.Clamp(position.x, -1.7f, 1.4f);
                transform.position = position;
            }

            // ObjectDestroy objects are off for as long as the magnet flag is set, and are
            // switched back on as soon as it clears.
            if (magnetPowerUp)
            {
                ObjectDestroy[0].SetActive(false);
                ObjectDestroy[1].SetActive(false);
                ObjectDestroy[2].SetActive(false);
                ObjectDestroy[3].SetActive(false);
            }
            else
            {
                ObjectDestroy[0].SetActive(true);
                ObjectDestroy[1].SetActive(true);
                ObjectDestroy[2].SetActive(true);
                ObjectDestroy[3].SetActive(true);
            }

            // Applied after either movement branch, so tilt movement is clamped too. The struct
            // copy must be written back for the change to stick.
            position = transform.position;
            position.x = Mathf.Clamp(position.x, -1.7f, 1.4f);
            transform.position = position;

            // The crash animation follows iuManager's crashing flag.
            anim.SetBool("crash", iuManager.Instance.crashing);
        }
        void OnCollisionEnter2D(Collision2D col)
        {
            Debug.LogError("==========> CarController : Car CollisionEnter : name===> " + col.gameObject.name);

            if (col.gameObject.tag == "shield")
            {
                AudioManager.Instance.playPowerSound();

                Destroy(col.gameObject);

                StopCoroutine("Shield");
                StartCoroutine("Shield");
            }
            if (col.gameObject.tag == "Magnet")
            {
                AudioManager.Instance.playPowerSound();

                Destroy(col.gameObject);

                // Stopping first means a second pickup restarts the timer for the full duration
                // instead of running two timers.
                StopCoroutine("Magnet");
                StartCoroutine("Magnet");
            }
            if (col.gameObject.tag == "Double")
            {
                AudioManager.Instance.playPowerSound();

                Destroy(col.gameObject);

                StopCoroutine("DoubleCoins");
                StartCoroutine("DoubleCoins");
            }

            if (col.gameObject.tag == "coin")
            {
                AudioManager.Instance.playCoinCollectSound();

                // Adds 2 per coin while double coins is active and 1 after it ends. Before the
                // first double pickup, the serialized value is used.
                CoinsScript.Coins += coinsdouble;
                // Sends the new running total to the server on every coin.
                menu.Instance.scoreupdate();
                Destroy(col.gameObject);

                Score.Instance.scoreLevel += 10;
            }
        }
        /// <summary>
        /// A second pickup during a shield starts it again for the whole duration.
        /// </summary>
        public IEnumerator Shield()
        {
            shieldPowerUp = true;
            car.SetActive(false);
            shield.SetActive(true);
            shieldIcon.SetActive(true);
            // A scaled-time wait, so pausing also pauses the shield.
            yield return new WaitForSeconds(shieldDuration);
            shieldPowerUp = false;
            car.SetActive(true);
            shield.SetActive(false);
            shieldIcon.SetActive(false);

        }
        IEnumerator Magnet()
        {
            magnetPowerUp = true;
            magnet.SetActive(true);
            // Time is summed from frame deltas, so the duration is in scaled seconds. Each frame
            // pulls every registered Coin toward the car at 2 units per second.
            for (float t = 0; t < MagnetDuration; t += Time.deltaTime)
            {
                Coin.AttractAll(transform.position, 2f);
                yield return null;
            }
            magnetPowerUp = false;
            magnet.SetActive(false);
        }

        IEnumerator DoubleCoins()
        {
            Doublecoins.SetActive(true);
            doubleCoins = true;
            coinsdouble = 2;
            // The score rate doubles through difficultyLevel, which is set to 1 afterwards
            // whatever LevelUp had raised it to.
            Score.Instance.difficultyLevel = 2;
            yield return new WaitForSeconds(doubleCoinsDuration);
            Score.Instance.difficultyLevel = 1;
            coinsdouble = 1;
            doubleCoins = false;
            Doublecoins.SetActive(false);


        }
        public IEnumerator EngineSound()
        {
            Debug.Log("Car Sound 1 : play ");
            AudioManager.Instance.playCarSound1();
            // Engine sound 1 plays for 21.5 seconds, is stopped, and sound 2 starts after a
            // half-second gap.
            yield return new WaitForSeconds(21.5f);
            AudioManager.Instance.stopCarSound1();
            yield return new WaitForSeconds(.5f);
            AudioManager.Instance.playCarSound2();

        }
    }
}
