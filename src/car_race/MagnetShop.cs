/*
 * Runs the magnet upgrade shop. Start restores the upgrade level, coin total and price from prefs
 * and lights one marker per level reached. Update shows the coin total and a price of money times
 * two, disabling the buy button at level 8 or when coins fall short. Each purchase raises the
 * level, adds one second to the magnet duration and charges the price.
 */
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class MagnetShop : MonoBehaviour
    {
        public Text cointext;
        public Text upgrandeText;

        public GameObject[] upgranded;
        public Button offbutton;

        public int upgrade;
        public int money;
        string level3;

        public static MagnetShop Instance { get; private set; }

        void Start()
        {
            Instance = this;
            // The serialized value of upgrade is the default when no level is saved yet.
            upgrade = PlayerPrefs.GetInt("upgrande", upgrade);

            // This lights markers 0 through upgrade, which is upgrade + 1 of them; for example,
            // level 2 lights markers 0, 1 and 2. The upgranded array needs at least that many
            // entries.
            for (int i = upgrade + 1, j = 0; j < i; j++)
            {
                upgranded[j].SetActive(true);
            }

            CoinsScript.AllCoins = PlayerPrefs.GetInt("coin");

            money = PlayerPrefs.GetInt("money", money);
        }
        void Update()
        {
            cointext.text = CoinsScript.AllCoins.ToString();
            upgrandeText.text = (money * 2).ToString() + " $";
            if (upgrade == 8)
            {
                offbutton.enabled = false;
                // Level 8 lights marker index 8, so the upgranded array needs at least nine
                // entries.
                upgranded[8].SetActive(true);
                upgrandeText.text = "MAX";
            }
            if (CoinsScript.AllCoins < money * 2)
            {
                offbutton.enabled = false;
            }
            PlayerPrefs.Save();
        }

        public void upgrandeMagnet()
        {
            upgrade++;
            upgradeMagnet();
            PlayerPrefs.SetInt("upgrande", upgrade);
            carController.Instance.MagnetDuration += 1;
            PlayerPrefs.SetFloat("magnet", carController.Instance.MagnetDuration);

            // Doubling before the charge makes the amount deducted equal the price that was shown.
            // For example, money 10 shows 20; after Multiply money is 20, and 20 coins are
            // deducted.
            Multiply();
            CoinsScript.AllCoins -= money;
            PlayerPrefs.SetInt("coin", CoinsScript.AllCoins);
            PlayerPrefs.SetInt("money", money);
        }
        void Multiply()
        {
            money *= 2;
        }
        void upgradeMagnet()
        {
            if (upgranded[upgrade])
            {
                upgranded[upgrade].SetActive(true);
            }
        }
    }
}
