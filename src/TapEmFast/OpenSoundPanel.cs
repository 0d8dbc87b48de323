/*
 * Shows and hides the sound settings panel from button handlers; cancelMainScreen also reactivates
 * the plane object as it closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TapEmFast
{
    public class OpenSoundPanel : MonoBehaviour
    {
        public GameObject Soundpanal, plane;

        public void buttonCLick()
        {
            Soundpanal.SetActive(true);
        }
        public void cancelScreen()
        {
            Soundpanal.SetActive(false);
        }
        public void cancelMainScreen()
        {
            Soundpanal.SetActive(false);
            plane.SetActive(true);
        }
    }
}
