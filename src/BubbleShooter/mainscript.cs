using UnityEngine;

namespace BubbleShooter
{
    public class mainscript : MonoBehaviour
    {
        public static mainscript Instance { get; private set; }

        // Set by the gameplay (absent from this code).
        public int currentLevel;

        private void Awake()
        {
            Instance = this;
        }
    }
}
