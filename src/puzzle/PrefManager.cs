/*
 * These are thin static wrappers over Unity PlayerPrefs integers. GetInt returns defaultValue when
 * the key is absent.
 */
using UnityEngine;

namespace puzzle
{
    public static class PrefManager
    {
        public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);

        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
    }
}
