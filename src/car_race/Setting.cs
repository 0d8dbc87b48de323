/*
 * Controls master volume with step buttons. volumeint counts lit volume markers, and volumee is
 * the value written to the mixer's "Master" parameter every frame. Increase and Decrease move one
 * step and 5 units, and save the step and the value to prefs. Update hides or shows the end
 * buttons at steps 0, 1, 10 and 11, and forces the value to -75 at step 0 and -20 at step 11.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace car_race
{
    public class Setting : MonoBehaviour
    {

        public AudioMixer Master;

        public GameObject[] volume;

        public GameObject[] buttons;

        public int volumeint;
        [SerializeField] private float volumee;

        private void Start()
        {
            volumeint = PlayerPrefs.GetInt("volume", volumeint);
            volumee = PlayerPrefs.GetFloat("master");
            PlayerPrefs.GetFloat("Master", volumeint);

            // This lights markers 0 through volumeint; for example, a saved step of 3 lights four
            // markers.
            for (int i = volumeint + 1, j = 0; j < i; j++)
            {
                volume[j].SetActive(true);
            }

        }

        private void Update()
        {
            if (volumeint == 0)
            {
                buttons[0].SetActive(false);
                volumee = -75;
            }
            else if (volumeint == 1)
            {
                buttons[0].SetActive(true);
            }
            else if (volumeint == 10)
            {
                buttons[1].SetActive(true);
            }

            if (volumeint == 11)
            {
                buttons[1].SetActive(false);
                volumee = -20;
            }

            // The mixer is written every frame, so the values forced at steps 0 and 11 take effect
            // without a button press.
            master(volumee);
            PlayerPrefs.Save();
        }


        public void master(float master)
        {
            Master.SetFloat("Master", master);
        }

        public void Increase()
        {
            volumeint++;
            // For example, a value of -20 becomes -15 after one Increase.
            volumee += 5;

            increaseVolume();

            PlayerPrefs.SetInt("volume", volumeint);
            PlayerPrefs.SetFloat("Master", volumeint);
            PlayerPrefs.SetFloat("master", volumee);

        }
        public void Decrease()
        {

            volumeint--;
            volumee -= 5;

            decreaseVolume();
            PlayerPrefs.SetInt("volume", volumeint);
            PlayerPrefs.SetFloat("Master", volumeint);
            PlayerPrefs.SetFloat("master", volumee);
        }

        private void increaseVolume()
        {
            if (volume[volumeint])
            {
                volume[volumeint].SetActive(true);
            }
        }
        private void decreaseVolume()
        {
            // The marker hidden is the one above the new step, which was the previous top. For
            // example, going from 4 to 3 hides volume[4].
            int x = volumeint + 1;
            if (volume[x])
            {
                volume[x].SetActive(false);
            }
        }
    }
}
