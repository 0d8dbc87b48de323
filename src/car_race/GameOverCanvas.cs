/*
 * Switches the game-over screen between two panels: entry 0 is the results view and entry 1 is the
 * shop. Opening the shop also re-enables each shop's buy button when the coin total covers that
 * shop's price, which undoes CoinShop's per-frame disabling.
 */
using UnityEngine;

namespace car_race
{
    public class GameOverCanvas : MonoBehaviour
    {
        public GameObject[] GameOver;

        private void Start()
        {
            GameOver[0].SetActive(true);
            GameOver[1].SetActive(false);
        }

        public void ShopMenu()
        {
            GameOver[0].SetActive(false);
            GameOver[1].SetActive(true);
            // Re-enables a buy button when the coins cover the price.
            if (CoinsScript.AllCoins >= MagnetShop.Instance.money * 2)
                MagnetShop.Instance.offbutton.enabled = true;

            if (CoinsScript.AllCoins >= ShieldShop.Instance.money * 2)
                ShieldShop.Instance.offbutton.enabled = true;

            if (CoinsScript.AllCoins >= CoinShop.Instance.money * 2) CoinShop.Instance.offbutton.enabled = true;
        }

        public void BackButton()
        {
            GameOver[0].SetActive(true);
            GameOver[1].SetActive(false);
        }
    }
}
