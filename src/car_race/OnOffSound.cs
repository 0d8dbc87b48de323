using UnityEngine;
using UnityEngine.Audio;

namespace car_race
{
    public class OnOffSound : MonoBehaviour
    {
        public GameObject onMusic;
        public GameObject offMusic;

        public GameObject onSFX;
        public GameObject offSFX;

        public float volumee;

        public AudioMixer audiomixer;
        public static OnOffSound Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }
        void Start()
        {
            PlayerPrefs.GetInt("music");
            PlayerPrefs.GetFloat("Music");
            // A start stores 1 under "sfx", "SFX" and "master" only where nothing is saved yet.
            // Neither branch in Update applies until OnSFX or OffSFX stores 3 or 4.
            PlayerPrefs.SetInt("sfx", PlayerPrefs.GetInt("sfx", 1));
            PlayerPrefs.SetFloat("SFX", PlayerPrefs.GetFloat("SFX", 1));
            PlayerPrefs.SetFloat("master", PlayerPrefs.GetFloat("master", 1));

            PlayerPrefs.GetInt("sfx");
            PlayerPrefs.GetFloat("SFX");
            volumee = PlayerPrefs.GetFloat("master");

        }

        // Update is called once per frame
        void Update()
        {
            // 4, written by OffSFX, drives the SFX mixer parameter to -80. 3, written by OnSFX,
            // drives it to 20. Any other value leaves the mixer as it is.
            if (PlayerPrefs.GetInt("sfx") == 4 || PlayerPrefs.GetFloat("SFX") == 4)
            {
                SFX(-80);
                volumee = -75;
                onSFX.SetActive(false);
                offSFX.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("sfx") == 3 || PlayerPrefs.GetFloat("SFX") == 3)
            {
                SFX(20);
                volumee = 20;
                offSFX.SetActive(false);
                onSFX.SetActive(true);
            }
            // Writes the preferences to disk on every frame.
            PlayerPrefs.Save();
        }

        public void OnMusic()
        {

        }

        public void OffMusic()
        {

        }
        public void OnSFX()
        {
            PlayerPrefs.SetInt("sfx", 3);
            PlayerPrefs.SetFloat("SFX", 3);
        }
        public void OffSFX()
        {
            PlayerPrefs.SetInt("sfx", 4);
            PlayerPrefs.SetFloat("SFX", 4);
        }
        /// <summary>
        /// The value goes unchanged to the mixer's exposed parameter of the same name.
        /// </summary>
        public void music(float music)
        {
            audiomixer.SetFloat("Music", music);
        }
        public void SFX(float sfx)
        {
            audiomixer.SetFloat("SFX", sfx);
        }
    }
}
