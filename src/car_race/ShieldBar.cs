/*
 * Drains a UI fill image while the player car's shield is active. Start reads the shield duration
 * that the shop saves under the shield key. Each frame with the shield on, the remaining time
 * counts down and the fill shows the fraction left. When the shield is off, the timer refills to
 * the full duration.
 */
using UnityEngine;
using UnityEngine.UI;


namespace car_race
{
    public class ShieldBar : MonoBehaviour
    {
        
        [SerializeField] private Image fillImage;
        public float time;
        public float shielduration;
        carController car;

        void Start()
        {
            car = GameObject.FindGameObjectWithTag("Player").GetComponent<carController>();
            shielduration = PlayerPrefs.GetFloat("shield");
            time = shielduration;
        }

        // Update is called once per frame
        void Update()
        {
            Shield();
        }
        void Shield()
        {
            if (car.shieldPowerUp == true)
            {
                time -= Time.deltaTime;
                // With a 5 second duration, after 2 seconds the fill is 3 / 5 = 0.6.
                fillImage.GetComponent<Image>().fillAmount = time / shielduration;
            }
            else
            {
                time = shielduration;

            }

        }
    }
}
