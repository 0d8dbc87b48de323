/*
 * Drives the fill of the magnet bar from the player's magnetPowerUp flag. The duration comes from
 * the "magnet" pref, which MagnetShop raises with each upgrade.
 */
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class MagnetBar : MonoBehaviour
    {
        [SerializeField] private Image fillImage;
        public float time;
        public float magnetduration;
        carController car;
        void Start()
        {
            car = GameObject.FindGameObjectWithTag("Player").GetComponent<carController>();
            magnetduration = PlayerPrefs.GetFloat("magnet");
            time = magnetduration;

        }
        void Update()
        {
            Magnet();
        }
        void Magnet()
        {
            if (car.magnetPowerUp)
            {
                time -= Time.deltaTime;
                // For example, a duration of 4 seconds with 1 second left gives a fill of 0.25.
                fillImage.GetComponent<Image>().fillAmount = time / magnetduration;
            }
            else
            {
                // While the magnet is off, the timer is held at the full duration.
                time = magnetduration;
            }
        }
    }
}
