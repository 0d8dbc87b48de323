/*
 * Holds the persisted sound on/off setting, stored as 1 or 0 and enabled by default, and raises
 * SoundStateChanged only when a set actually changes it.
 */
using System;
using UnityEngine;

namespace puzzle
{
    public class AudioManager : Singleton<AudioManager>
    {
        public static event Action<bool> SoundStateChanged;

        public static bool IsSoundEnable
        {
            get => PlayerPrefs.GetInt("IsSoundEnable", 1) == 1;
            set
            {
                if (value == IsSoundEnable) return;
                PlayerPrefs.SetInt("IsSoundEnable", value ? 1 : 0);
                SoundStateChanged?.Invoke(value);
            }
        }
    }
}
