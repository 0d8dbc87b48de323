using UnityEngine;
using Color = Ludo.Data.Color;

namespace Ludo
{
    /// <summary>
    /// Colours the seats: the local seat (seats[0]) takes the chosen colour, the next seats the
    /// colours that follow it.
    /// </summary>
    public class ColorSelector : MonoBehaviour
    {
        public static ColorSelector Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void SetColor(Color color)
        {
            var seats = Contexts.sharedInstance.ludo.ludoSlots.value;
            for (int i = 0; i < seats.Count; i++)
            {
                seats[i].SetColor((Color)(((int)color + i) % 4));
            }
        }
    }
}
