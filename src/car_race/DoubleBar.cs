/*
 * Drives the fill of the double-coins bar from the player's doubleCoins flag. The full duration is
 * read from the "doubleCoin" pref, and the remaining time is counted down only while the flag is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class DoubleBar : MonoBehaviour
    {
        [SerializeField] private Image fillImage;
        public float time;
        public float doubleduration;
        carController car;
        void Start()
        {
            car = GameObject.FindGameObjectWithTag("Player").GetComponent<carController>();
            doubleduration = PlayerPrefs.GetFloat("doubleCoin");
            time = doubleduration;
        }
        void Update()
        {
            Double();
        }
        void Double()
        {
            if (car.doubleCoins)
            {
                time -= Time.deltaTime;
                // The fill is the remaining fraction; for example, a duration of 5 seconds after 2
                // seconds gives 3/5 = 0.6.
                fillImage.GetComponent<Image>().fillAmount = time / doubleduration;
            }
            else
            {
                // Whenever the power-up is off, the bar's timer is refilled, so the next pickup
                // starts from full.
                time = doubleduration;
            }
        }
    }
}
