/*
 * Counts a round down on a UI Text label once per second after StartTimer is called, shown as
 * minutes and seconds, and calls MenuManager.Instance.GameComplete when the time reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BubbleShooter
{
    public class Timer : MonoBehaviour
    {

        private UnityEngine.UI.Text label;
        private bool dispMsg;
        private bool isGameStart;
        public float timer;
        public int seconds;
        public float finalTime = 120.0f;
        void Start()
        {
            label = GetComponent<Text>();
        }


        public void StartTimer()
        {
            isGameStart = true;
            // The string must match the method name exactly; the first tick comes one second after
            // the call.
            InvokeRepeating("canculateTime", 1f, 1f);
        }

        void canculateTime()
        {
            if (isGameStart)
            {
                finalTime--;

                var minute = Mathf.Floor(finalTime / 60);
                // For example, 119 remaining shows as "1:59".
                var second = Mathf.RoundToInt(finalTime % 60);
                label.text = minute.ToString() + ":" + second.ToString("00");
                print(minute.ToString() + ":" + second.ToString() + " :: " + finalTime.ToString());
                // The round ends on the tick that takes finalTime to zero.
                if (finalTime <= 0)
                {
                    isGameStart = false;
                    // Stops the repeating call so GameComplete runs only once.
                    CancelInvoke("canculateTime");
                    MenuManager.Instance.GameComplete();
                }
            }


        }
    }
}
