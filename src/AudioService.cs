/*
 * Keeps one AudioService on its own object that survives scene loads. It plays effect clips chosen
 * by SoundType, optionally after a delay, and pauses or resumes a music source. Singleton creates
 * the object on first read, and Initialize must then hand it the clip list and both sources. Until
 * then, Play and PauseMusic return without effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    [System.Serializable]
    public class SoundClip
    {
        public SoundType type;
        public AudioClip clip;
    }

    /// <summary>
    /// Plays the scene's sounds: effects by SoundType on the effect source, and pauses the music.
    /// Made on first use on its own object; does nothing until Initialize gives it the sources.
    /// </summary>
    public class AudioService : MonoBehaviour
    {
        private static AudioService _singleton;

        private List<SoundClip> _sounds;
        private AudioSource _musicAudioSource;
        private AudioSource _soundEffectAudioSource;

        public static AudioService Singleton
        {
            get
            {
                // !_singleton is also true once the object has been destroyed, so a fresh one is
                // made in that case.
                if (!_singleton)
                {
                    _singleton = new GameObject("AudioService").AddComponent<AudioService>();
                    DontDestroyOnLoad(_singleton.gameObject);
                }
                return _singleton;
            }
        }

        public void Initialize(List<SoundClip> sounds, AudioSource musicAudioSource, AudioSource soundEffectAudioSource)
        {
            _sounds = sounds;
            _musicAudioSource = musicAudioSource;
            _soundEffectAudioSource = soundEffectAudioSource;
        }

        public void Play(SoundType type, float delay)
        {
            if (delay > 0)
            {
                StartCoroutine(PlayLater(type, delay));
                return;
            }

            // The first clip with a matching type wins. A null list, an unmatched type or a
            // missing effect source skips playback.
            var sound = _sounds?.Find(s => s.type == type);
            if (sound == null || !_soundEffectAudioSource) return;
            _soundEffectAudioSource.clip = sound.clip;
            // All effects share one source, and Play restarts it, so a new effect cuts off the one
            // before.
            _soundEffectAudioSource.Play();
        }

        private IEnumerator PlayLater(SoundType type, float delay)
        {
            // WaitForSeconds uses scaled time, so the delay stretches while Time.timeScale is
            // below 1 and never ends while it is 0.
            yield return new WaitForSeconds(delay);
            Play(type, 0f);
        }

        public void PauseMusic(bool pause)
        {
            if (!_musicAudioSource) return;
            if (pause) _musicAudioSource.Pause();
            else _musicAudioSource.UnPause();
        }
    }
}
