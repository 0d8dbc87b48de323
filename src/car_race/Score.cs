/*
 * Accumulates score over time, scaled by the difficulty level, until game over. When a threshold
 * is crossed it raises difficulty, shortens the car spawner's delay and speeds up the player.
 */
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class Score : MonoBehaviour
    {

        [HideInInspector]
        public float scoreLevel;
        public int difficultyLevel = 1;
        int maxDifficultyLevel = 10;
        int scoreToNextLevel = 10;
        public Text scoreText;

        public static Score Instance { get; private set; }

        void Start()
        {
            Instance = this;
        }
        void Update()
        {
            if (scoreLevel >= scoreToNextLevel)
            {
                LevelUp();
            }

            if (!iuManager.Instance.gameOver)
            {
                scoreLevel += Time.deltaTime * difficultyLevel;
            }
        }
        void LevelUp()
        {
            if (difficultyLevel == maxDifficultyLevel)
                return;
            // The thresholds go 10, 20, 40 and so on. Once difficulty reaches 10, LevelUp returns
            // early and the threshold stops growing.
            scoreToNextLevel *= 2;
            difficultyLevel++;
            carSpawner.Instace.delayTimer -= 0.1f;
            carController.Instance.carSpeed += 1;
        }
    }
}
