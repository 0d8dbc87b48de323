/*
 * Holds a crash AudioSource and exposes the most recently started instance through Instance.
 */
using UnityEngine;

namespace car_race
{
    public class carCrash : MonoBehaviour
    {
        public AudioSource caarCrash;
        public static carCrash Instance { get; private set; }

        void Start()
        {
            Instance = this;
        }

        void Update()
        {

        }

    }
}
