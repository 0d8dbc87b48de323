using System.Collections.Generic;
using UnityEngine;

namespace car_race
{
    public class Coin : MonoBehaviour
    {
        /// <summary>
        /// Registry of live coins. Each coin's _index is its slot in this list.
        /// </summary>
        static List<Coin> _activeInstances = new List<Coin>();

        int _index;

        static void Add(Coin coin)
        {
            coin._index = _activeInstances.Count;
            _activeInstances.Add(coin);
        }

        /// <summary>
        /// Swap-remove: the last coin moves into the freed slot, its index is updated, then the
        /// tail is dropped. List order is not kept. When the removed coin is itself last, it is
        /// just dropped.
        /// </summary>
        static void Remove(Coin coin)
        {
            _activeInstances[coin._index] = _activeInstances[_activeInstances.Count - 1];
            _activeInstances[coin._index]._index = coin._index;
            _activeInstances.RemoveAt(_activeInstances.Count - 1);
        }

        /// <summary>
        /// speed is in units per second.
        /// </summary>
        public static void AttractAll(Vector3 target, float speed)
        {
            foreach (Coin c in _activeInstances)
            {
                // Vector3 are implicitly copied when you read from a property
                // so you need to copy and reassign the value for changes to take effect.
                Vector3 p = c.transform.position;

                // Adjust the copy
                p = Vector3.MoveTowards(p, target, speed * Time.deltaTime);

                // write it back to the instance
                c.transform.position = p;
            }
        }
        void Awake()
        {
            Add(this);
        }
        void OnDestroy()
        {
            Remove(this);
        }
    }
}
