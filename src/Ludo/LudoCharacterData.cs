/*
 * Finds a token sprite by character name and colour in a list filled in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using Color = Ludo.Data.Color;

namespace Ludo
{
    /// <summary>
    /// The token sprites of each character in each colour.
    /// </summary>
    [CreateAssetMenu]
    public class LudoCharacterData : ScriptableObject
    {
        [System.Serializable]
        public class Character
        {
            public string characterName;
            public Color color;
            public Sprite idle;
        }

        public List<Character> characters;

        public Sprite GetIdle(string characterName, Color color)
        {
            // When entries repeat, the first match wins. When nothing matches, ?. yields null, and
            // TokenAnimator checks for that before using the sprite.
            return characters.Find(c => c.characterName == characterName && c.color == color)?.idle;
        }
    }
}
