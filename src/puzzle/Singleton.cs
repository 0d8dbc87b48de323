using UnityEngine;

namespace puzzle
{
    /// <summary>
    /// Instance is the scene's one T, set when it wakes.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        public static T Instance { get; private set; }

        protected virtual void Awake()
        {
            Instance = (T)this;
        }
    }
}
