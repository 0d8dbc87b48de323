/*
 * Switches the main menu panels: First[0] is the main panel, [1] level selection and [2] options.
 * The Info object is shown at start, and again for 1.5 seconds when level selection opens.
 */
using System.Collections;
using UnityEngine;

namespace car_race
{
    public class StartScript : MonoBehaviour
    {

        public GameObject[] First;

        public GameObject Info;

        void Start()
        {
            Info.SetActive(true);
            First[2].SetActive(false);
            First[1].SetActive(false);
            First[0].SetActive(true);
        }

        public void SelectLevel()
        {
            StartCoroutine(infoLevel());
            First[0].SetActive(false);
            First[1].SetActive(true);
        }
        public void Back()
        {
            First[2].SetActive(false);
            First[1].SetActive(false);
            First[0].SetActive(true);
        }
        public void Option()
        {
            First[0].SetActive(false);
            First[2].SetActive(true);
        }
        public void QuitGame()
        {
            Application.Quit();
        }

        IEnumerator infoLevel()
        {
            Info.SetActive(true);
            // WaitForSeconds uses scaled time, so a timeScale of 0 would hold Info visible.
            yield return new WaitForSeconds(1.5f);
            Info.SetActive(false);
        }
    }
}
