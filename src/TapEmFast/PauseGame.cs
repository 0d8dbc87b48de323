/*
 * Pauses by setting the time scale to zero, which halts deltaTime-driven motion such as the
 * plane's orbit, and shows the pause screen; resume restores normal time.
 */
using UnityEngine;


namespace TapEmFast
{
    public class PauseGame : MonoBehaviour
    {
        public GameObject pauseScreen;

        public void PauseBtn()
        {
            Time.timeScale = 0f;
            pauseScreen.SetActive(true);
        }
        public void ResumeBtn()
        {
            Time.timeScale = 1f;
            pauseScreen.SetActive(false);
        }

    }
}
