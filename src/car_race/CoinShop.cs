/*
 * Runs the coin-doubling upgrade shop: it tracks the upgrade level and price in PlayerPrefs, shows
 * one indicator object per level bought, and charges the player's coin total on each purchase.
 * Update rereads the stored values every frame, so PlayerPrefs, not the fields, decide what is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class CoinShop : MonoBehaviour
    {
        public Text upgrandeText;
        public Text buytext;
        public GameObject[] upgranded;
        public Button offbutton;

        public int upgrade;
        public int money;


        public static CoinShop Instance { get; private set; }

        private void Start()
        {
            Instance = this;

            upgrade = PlayerPrefs.GetInt("upgrandeCoin", upgrade);
            // Activates indicators 0 through upgrade inclusive, so upgranded needs at least
            // upgrade + 1 entries.
            for (var i = 0; i < upgrade + 1; i++)
            {
                upgranded[i].SetActive(true);
            }

            CoinsScript.AllCoins = PlayerPrefs.GetInt("coin");
            money = PlayerPrefs.GetInt("moneyCoin", money);
        }

        private void Update()
        {
            upgrandeText.text = (money * 2) + " $";
            buytext.text = "x " + PlayerPrefs.GetInt("coin", 0);
            upgrade = PlayerPrefs.GetInt("upgrandeCoin", upgrade);
            money = PlayerPrefs.GetInt("moneyCoin", money);

            if (upgrade == 8)
            {
                offbutton.enabled = false;
                upgranded[8].SetActive(true);
                upgrandeText.text = "MAX";
            }

            if (CoinsScript.AllCoins < money * 2) offbutton.enabled = false;


            PlayerPrefs.Save();
        }

        public void DoubleUp()
        {
            upgrade++;
            upgradeCoins();
            PlayerPrefs.SetInt("upgrandeCoin", upgrade);

            carController.Instance.doubleCoinsDuration++;
            PlayerPrefs.SetFloat("doubleCoin", carController.Instance.doubleCoinsDuration);

            // Doubling happens before the charge, so the amount taken matches the price label.
            // With money 50 the label reads 100 $, then money becomes 100 and 100 coins are
            // deducted.
            Multiply();

            CoinsScript.AllCoins -= money;
            PlayerPrefs.SetInt("coin", CoinsScript.AllCoins);
            PlayerPrefs.SetInt("moneyCoin", money);
        }

        private void Multiply()
        {
            money *= 2;
        }

        private void upgradeCoins()
        {
            if (upgranded[upgrade] != null) upgranded[upgrade].SetActive(true);
        }
    }
}
