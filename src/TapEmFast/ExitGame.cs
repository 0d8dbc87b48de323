/*
 * Quits the application when exitgame is called, such as from a button.
 */
using UnityEngine;

namespace TapEmFast
{
    public class ExitGame : MonoBehaviour
    {
        public void exitgame()
        {
            Application.Quit();
        }
    }
}
