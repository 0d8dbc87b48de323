/*
 * Keeps one persistent audio player that plays named sound effects with slight random variation.
 * Awake makes the first instance the static instance and keeps it across scenes, destroying later
 * copies. It then gives each Sound entry its own AudioSource on this object. Play and Pause look a
 * Sound up by name, reroll its volume and pitch, and act on its source.
 */
using System;
using UnityEngine.Audio;
using UnityEngine;

namespace TapEmFast
{
    /// <summary>
    /// Inspector-set settings for one named clip; source is filled in by AudioManager.Awake.
    /// </summary>
    [System.Serializable]
    public class Sound
    {
        public string name;
        public AudioClip clip;
        public bool loop;
        public AudioMixerGroup mixerGroup;

        [Range(0, 1)]
        public float volume = 0.75f;
        [Range(0, 1)]
        public float volumeVariance = 0.1f;

        [Range(.1f, 3)]
        public float pitch = 1f;
        [Range(0, 1)]
        public float pitchVariance = 0.1f;

        [HideInInspector]
        public AudioSource source;
    }

    public class AudioManager : MonoBehaviour
    {
        public static AudioManager instance;
        public AudioMixerGroup mixerGroup;
        public Sound[] sounds;

        void Awake()
        {
            if (instance != null)
            {
                Destroy(gameObject);
            }
            else
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }

            foreach (Sound sound in sounds)
            {
                sound.source = gameObject.AddComponent<AudioSource>();
                sound.source.clip = sound.clip;
                sound.source.loop = sound.loop;
                // Every source routes to the manager's mixer group; the per-Sound mixerGroup field
                // is not read here.
                sound.source.outputAudioMixerGroup = mixerGroup;
            }
        }

        void Start()
        {
           
        }

       public void Play(string sound)
        {
            // Array.Find returns the first entry with that name, or null when none matches.
            Sound s = Array.Find(sounds, item => item.name == sound);
            if (s == null)
            {
                Debug.LogWarning("Sound: " + sound + " not found!");
                return;
            }
            // The factor is 1 plus a random value within half the variance either side; with
            // volume 0.75 and variance 0.1 it lands between 0.7125 and 0.7875.
            s.source.volume = s.volume * (1 + UnityEngine.Random.Range(-s.volumeVariance / 2, s.volumeVariance / 2));
            s.source.pitch = s.pitch * (1 + UnityEngine.Random.Range(-s.pitchVariance / 2, s.pitchVariance / 2));
            s.source.Play();
        }
        public  void Pause (string sound)
        {
            Sound s = Array.Find(sounds, item => item.name == sound);
            if (s == null)
            {
                Debug.LogWarning("Sound: " + sound + " not found!");
                return;
            }
            // Pausing rerolls volume and pitch the same way before pausing the source.
            s.source.volume = s.volume * (1 + UnityEngine.Random.Range(-s.volumeVariance / 2, s.volumeVariance / 2));
            s.source.pitch = s.pitch * (1 + UnityEngine.Random.Range(-s.pitchVariance / 2, s.pitchVariance / 2));
            s.source.Pause();

        }
    }
}
