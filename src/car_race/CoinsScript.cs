using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class CoinsScript : MonoBehaviour
    {
        /// <summary>
        /// Static fields keep their values across scene loads, so iuManager.Start sets Coins back to
        /// 0 for each round. MagnetShop loads AllCoins from the "coin" key.
        /// </summary>
        public static int Coins;
        public static int AllCoins;
        public Text coinstext;

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
