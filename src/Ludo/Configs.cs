/*
 * Unique ludo-context asset holding the coin prefab and two timeout indicator colours, creatable
 * from the Unity asset menu.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Ludo
{
    [Ludo, Unique]
    [CreateAssetMenu]
    public class Configs: ScriptableObject
    {
        public GameObject coinPrefab;
        public Color timeoutIndicatorNormal;
        public Color timeoutIndicatorHighlight;
    }
}
