/*
 * Stores the best score and the total game count as persisted preferences.
 */
using System;
using UnityEngine;

namespace puzzle
{
    public class GameManager : Singleton<GameManager>
    {
        public static event Action<int> TopScoreChanged;

        public static int BEST_SCORE
        {
            get => PlayerPrefs.GetInt("BEST_SCORE");
            set
            {
                // The best score only rises: with 120 stored, setting 100 is ignored, while 150 is
                // saved and reported through TopScoreChanged.
                if (BEST_SCORE >= value) return;
                PlayerPrefs.SetInt("BEST_SCORE", value);
                TopScoreChanged?.Invoke(value);
            }
        }

        public static int TOTAL_GAME_COUNT
        {
            get => PrefManager.GetInt("TOTAL_GAME_COUNT", 0);
            set => PrefManager.SetInt("TOTAL_GAME_COUNT", value);
        }
    }
}
