/*
 * Switches the in-race panels: index 0 is shown during play, 1 is the pause panel, 2 is the exit
 * confirmation and 3 is options. Pausing sets timeScale to 0 and pauses both engine sounds, and
 * resuming restores both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace car_race
{
    public class PausePanel : MonoBehaviour
    {
        public GameObject[] panels;

        private void Start()
        {
            // Time.timeScale is global and survives scene loads, so a scene entered while paused
            // would stay frozen without this line.
            Time.timeScale = 1;
            panels[0].SetActive(true);
            panels[1].SetActive(false);
            panels[2].SetActive(false);
            panels[3].SetActive(false);
        }

        public void PauseButton()
        {
            panels[0].SetActive(false);
            panels[1].SetActive(true);
            // Zero timescale also freezes the WaitForSeconds-based power-up timers in
            // carController.
            Time.timeScale = 0;
            AudioManager.Instance.carSound1.Pause();
            AudioManager.Instance.carSound2.Pause();
        }
        public void ExitPanell()
        {
            panels[1].SetActive(false);
            panels[2].SetActive(true);
        }
        public void NoResumeButton()
        {
            panels[0].SetActive(true);
            panels[1].SetActive(false);
            panels[2].SetActive(false);
            Time.timeScale = 1;
            AudioManager.Instance.carSound1.UnPause();
            AudioManager.Instance.carSound2.UnPause();
        }
        public void ExitButton()
        {
            Application.Quit();
        }
        public void ReplayLevel()
        {
            Debug.Log("SceneLoad 5: " + SceneManager.GetActiveScene().name);
            // Reloading does not touch timeScale itself; the Start of the reloaded scene sets it
            // back to 1.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        public void LevelButtons(string name)
        {
            Debug.Log("SceneLoad 4: " + name);
            SceneManager.LoadScene(name);
            // LoadScene finishes on a later frame, so setting timeScale after the call still takes
            // effect before the new scene runs.
            Time.timeScale = 1;
        }
        public void OptionMenu()
        {
            panels[1].SetActive(false);
            panels[3].SetActive(true);
        }
        public void BackBTN()
        {
            panels[3].SetActive(false);
            panels[1].SetActive(true);
        }
    }
}
