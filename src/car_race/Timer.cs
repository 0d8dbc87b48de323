using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    /// <summary>
    /// The round countdown that menu.Levels starts. It shows the time left as m:s once a second
    /// (119 shows "1:59", 65 "1:05") and ends the game through menu.gameComplete when it runs out.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        public Text timerText;
        // Seconds, set in the scene.
        public float totalTime;

        public void StartTimer()
        {
            ShowTime();
            // Looked up by name, as Unity does; the first tick comes one second after the start.
            InvokeRepeating("CountDown", 1f, 1f);
        }

        void CountDown()
        {
            // A round that already ended (a crash) stops the countdown where it is.
            if (menu.Instance.isGameover)
            {
                CancelInvoke("CountDown");
                return;
            }

            totalTime--;
            ShowTime();
            if (totalTime <= 0)
            {
                CancelInvoke("CountDown");
                menu.Instance.gameComplete();
            }
        }

        void ShowTime()
        {
            var minute = Mathf.Floor(totalTime / 60);
            var second = Mathf.RoundToInt(totalTime % 60);
            timerText.text = minute.ToString() + ":" + second.ToString("00");
        }
    }
}
