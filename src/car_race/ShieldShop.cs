/*
 * Runs the shield upgrade shop, keeping level, price and coins in PlayerPrefs. Start registers the
 * static instance, restores the level, lights that many plus one upgrade markers, and loads the
 * coins and the base price. Update shows the price as twice the stored money, disables the buy
 * button at level 8 or when coins fall short, and saves the prefs. ShieldUp raises the level and
 * the car's shield duration, doubles money and charges the doubled amount.
 */
using UnityEngine;
using UnityEngine.UI;



namespace car_race
{
    public class ShieldShop : MonoBehaviour
    {
        public Text upgrandeText;
        public GameObject[] upgranded;
        public Button offbutton;

        public static ShieldShop Instance { get; private set; }
        public int upgrade;
        public int money;



        // Start is called before the first frame update
        void Start()
        {
            Instance = this;
            upgrade = PlayerPrefs.GetInt("upgrandeShield", upgrade);
            // Markers 0 through upgrade are shown, so level 0 lights one marker.
            for (int i = 0; i < upgrade + 1; i++)
            {
                upgranded[i].SetActive(true);
            }
            CoinsScript.AllCoins = PlayerPrefs.GetInt("coin");
            money = PlayerPrefs.GetInt("moneyShield", money);
        }

        // Update is called once per frame
        void Update()
        {
            upgrandeText.text = ((money*2).ToString() + " $");
            if (upgrade == 8)
            {
                offbutton.enabled = false;
                upgranded[8].SetActive(true);
                upgrandeText.text = ("MAX");
            }

            if (CoinsScript.AllCoins < (money*2))
            {
                offbutton.enabled = false;
            }
            PlayerPrefs.Save();
        }

        public void ShieldUp()
        {
            upgrade++;
            upgradeShield();
            PlayerPrefs.SetInt("upgrandeShield", upgrade);
            carController.Instance.shieldDuration++;
            PlayerPrefs.SetFloat("shield", carController.Instance.shieldDuration);
            // The shown price matches the charge because money is doubled before it is subtracted:
            // money 50 shows 100 $ and charges 100, after which the label shows 200 $.
            Multiply();

            CoinsScript.AllCoins -= money;
            PlayerPrefs.SetInt("coin", CoinsScript.AllCoins);
            PlayerPrefs.SetInt("moneyShield", money);
        }
        void Multiply()
        {
            money *= 2;
        }
        void upgradeShield()
        {
            // Unity's object truth test skips a missing or destroyed marker.
            if (upgranded[upgrade])
            {
                upgranded[upgrade].SetActive(true);
            }
        }
    }
}
