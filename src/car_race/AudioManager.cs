/*
 * Holds the car race's sound sources and the sound on/off switch. SetSoundToggle reads a toggle
 * and mutes or unmutes everything at once: it sets the global listener volume, stores the choice
 * in PlayerPrefs, sets each effect source's volume through OnSFX or OffSFX, and swaps the on/off
 * indicator objects. The play and stop methods drive individual sources for engine, crash,
 * power-up and coin events. Other scripts reach them through the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager Instance { get; set; }

        public AudioSource carSound1;
        public AudioSource carSound2;

        public Toggle SoundToggle;
        [SerializeField] private GameObject Sound_On;
        [SerializeField] private GameObject Sound_Off;

        public Toggle SoundToggle_waitingroom;
        [SerializeField] private GameObject Sound_On_waitingroom;
        [SerializeField] private GameObject Sound_Off_waitingroom;

        public AudioSource _carSound1AudioSource;
        public AudioSource _carSound2AudioSource;

        public AudioSource _carCrashAudioSource;
        public AudioSource _powerCollectAudioSource;
        public AudioSource _coinCollectAudioSource;

        public void Awake()
        {
            // This runs on every load, so the stored audio flag starts at 1 whatever the last
            // session chose, until SetSoundToggle writes it again.
            PlayerPrefs.SetInt("audio", 1);
        }

        private void Start()
        {
            // Instance is assigned in Start rather than Awake, so other scripts can use it only
            // after this object's Start has run.
            Instance = this;
        }

        public void SetSoundToggle()
        {
            if (SoundToggle.isOn)
            {
                AudioListener.volume = 1;
                PlayerPrefs.SetInt("audio", 1);
                Sound_On.SetActive(true);
                Sound_Off.SetActive(false);
                OnSFX();
            }
            else
            {
                AudioListener.volume = 0;
                PlayerPrefs.SetInt("audio", 0);
                OffSFX();
                Sound_On.SetActive(false);
                Sound_Off.SetActive(true);
            }
        }

        public void setSoundToggleFromWaitingRoom()
        {
            // This rebinds SoundToggle for good, so later SetSoundToggle calls also read the
            // waiting-room toggle. The waiting-room indicator objects are never switched by this
            // path.
            SoundToggle = SoundToggle_waitingroom;
            SetSoundToggle();
        }

        public void OnSFX()
        {
            PlayerPrefs.SetInt("sfx", 3);
            PlayerPrefs.SetFloat("SFX", 3);
            _carSound1AudioSource.volume = 1f;
            _carSound2AudioSource.volume = 1f;
            _carCrashAudioSource.volume = 1f;
            _powerCollectAudioSource.volume = 1f;
            _coinCollectAudioSource.volume = 1f;
        }

        public void OffSFX()
        {
            PlayerPrefs.SetInt("sfx", 4);
            PlayerPrefs.SetFloat("SFX", 4);
            _carSound1AudioSource.volume = 0f;
            _carSound2AudioSource.volume = 0f;
            _carCrashAudioSource.volume = 0f;
            _powerCollectAudioSource.volume = 0f;
            _coinCollectAudioSource.volume = 0f;
        }

        public void playCarSound1()
        {
            Debug.Log("Play Car sound 1...");
            _carSound1AudioSource.Play();
        }

        public void stopCarSound1()
        {
            Debug.Log("Play Car sound 1 Stop...");
            // The volume is zeroed as well as stopped, and playCarSound1 does not restore it.
            // After a replay the source stays silent until OnSFX sets its volume back to 1.
            _carSound1AudioSource.volume = 0;
            _carSound1AudioSource.Stop();
        }


        public void playCarSound2()
        {
            Debug.Log("Play Car sound 2...");
            _carSound2AudioSource.Play();
        }

        public void stopCarSound2()
        {
            Debug.Log("Play Car sound 2 Stop...");
            _carSound2AudioSource.volume = 0;
            _carSound2AudioSource.Stop();
        }

        public void playCarCrashSound()
        {
            // The second engine source is cut before the crash plays, which leaves its volume at
            // 0.
            stopCarSound2();
            _carCrashAudioSource.Play();
        }

        public void playPowerSound()
        {
            _powerCollectAudioSource.Play();
        }

        public void playCoinCollectSound()
        {
            _coinCollectAudioSource.Play();
        }
    }

}
