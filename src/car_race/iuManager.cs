/*
 * Runs the car race's game state. The game starts in the game-over state until StartGame is
 * called, shows the score while playing, and switches the offSpawn object on and off with that
 * state. On a crash, gameOverActivated stops the track, saves the score, adds the run's coins to
 * the stored total, updates the high score and shows the game-over canvas three seconds later.
 * Each frame it also resets the power-up durations and bars to 10 while the matching shop upgrade
 * is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace car_race
{
    public class iuManager : MonoBehaviour
    {
        [Header("Game Over Score")] public Text scoreText;
        public Text coinstext;

        [Header("GameObject")] public GameObject offSpawn;

        public GameObject startGame;
        public GameObject player;
        public GameObject sound;

        [Header("Game Canvas")] public Canvas GameoverCanvas;

        [Header("Game Bool`s")] public bool crashing;

        public bool gameOver;
        private MagnetShop magnet;
        private CoinShop coin;
        private ShieldShop shield;
        private MagnetBar magnetBar;
        private DoubleBar doubleBar;
        private ShieldBar shieldBar;
        public string AndroidPublicKey => null;

        public static iuManager Instance { get; private set; }

        private void Start()
        {
            // The shop and bar components are looked up on this same GameObject, so they must sit
            // alongside iuManager.
            magnet = GetComponent<MagnetShop>();
            coin = GetComponent<CoinShop>();
            shield = GetComponent<ShieldShop>();

            magnetBar = GetComponent<MagnetBar>();
            doubleBar = GetComponent<DoubleBar>();
            shieldBar = GetComponent<ShieldBar>();
            Instance = this;
            CoinsScript.Coins = 0;
            // This stays true until StartGame is called, so offSpawn remains inactive before the
            // player starts.
            gameOver = true;
            sound.SetActive(true);
            startGame.SetActive(true);
            GameoverCanvas.enabled = false;

            PlayerPrefs.GetInt("Highscore");
        }

        private void Update()
        {
            Magnet();
            Coins();
            Shield();
            if (!gameOver)
            {
                // Truncates the score and pads it to eight digits, so 1234.7 shows as 00001234.
                Score.Instance.scoreText.text = ((int)Score.Instance.scoreLevel).ToString("00000000");
                offSpawn.SetActive(true);
            }
            else if (gameOver)
            {
                offSpawn.SetActive(false);
            }
        }

        public void gameOverActivated()
        {
            gameOver = true;
            crashing = true;
            trackMove.Instance.Stop();


            menu.Instance.GameComplete();

            //Game Over Logic
            StartCoroutine(Death());

            // The results show the unpadded score. The run's coins are added to AllCoins before it
            // is written to PlayerPrefs, so shop prices compare against the new total.
            scoreText.text = ((int)Score.Instance.scoreLevel).ToString();
            PlayerPrefs.SetInt("score", (int)Score.Instance.scoreLevel);

            coinstext.text = CoinsScript.Coins.ToString();
            CoinsScript.AllCoins += CoinsScript.Coins;
            PlayerPrefs.SetInt("coin", CoinsScript.AllCoins);


            if (PlayerPrefs.GetInt("Highscore") < (int)Score.Instance.scoreLevel)
                PlayerPrefs.SetInt("Highscore", (int)Score.Instance.scoreLevel);

            carController.Instance.StopCoroutine("EngineSound");

            sound.SetActive(false);
        }

        public void play()
        {
            SceneManager.LoadScene("level1");
        }

        public void Pause()
        {
            // Pause only sets time to 0; it never restores it.
            if (Time.timeScale == 1) Time.timeScale = 0;

            AudioManager.Instance.carSound1.Pause();
            AudioManager.Instance.carSound2.Pause();
        }

        public void ButtonsLevel(string Name)
        {
            Debug.Log("SceneLoad 2: " + Name);

            SceneManager.LoadScene(Name);
        }

        private System.Collections.IEnumerator Death()
        {
            carController.Instance.magnetPowerUp = false;
            carController.Instance.doubleCoins = false;

            AudioManager.Instance.carSound1.Stop();
            AudioManager.Instance.carSound2.Stop();


            // WaitForSeconds uses scaled time, so the canvas appears three seconds after the crash
            // only while timeScale is above 0.
            yield return new WaitForSeconds(3);
            GameoverCanvas.enabled = true;
        }


        public void StartGame()
        {
            startGame.SetActive(false);
            gameOver = false;
        }

        private void Magnet()
        {
            // This runs every frame. While no magnet upgrade is owned, the duration is forced back
            // to 10. The bar is refilled only when the power-up is not active, so a running
            // power-up's bar is left alone.
            if (magnet.upgrade == 0) carController.Instance.MagnetDuration = 10;

            if (!carController.Instance.magnetPowerUp && magnet.upgrade == 0)
            {
                magnetBar.magnetduration = 10;
                magnetBar.time = magnetBar.magnetduration;
            }
        }

        private void Coins()
        {
            // The same rule as Magnet, applied to double coins and CoinShop's upgrade level.
            if (coin.upgrade == 0) carController.Instance.doubleCoinsDuration = 10;

            if (!carController.Instance.doubleCoins && coin.upgrade == 0)
            {
                doubleBar.doubleduration = 10;
                doubleBar.time = doubleBar.doubleduration;
            }
        }

        private void Shield()
        {
            // The same rule again, for the shield and its bar.
            if (shield.upgrade == 0) carController.Instance.shieldDuration = 10;

            if (!carController.Instance.shieldPowerUp && shield.upgrade == 0)
            {
                shieldBar.shielduration = 10;
                shieldBar.time = shieldBar.shielduration;
            }
        }
    }
}
