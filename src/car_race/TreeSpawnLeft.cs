/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

namespace car_race
{
    public class TreeSpawnLeft : MonoBehaviour
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
