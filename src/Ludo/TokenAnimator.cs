using UnityEngine;
using UnityEngine.UI;
using Color = Ludo.Data.Color;

namespace Ludo
{
    /// <summary>
    /// Draws a token as its player's character in the seat's colour, taking the sprites from
    /// LudoCharacterData.
    /// </summary>
    public class TokenAnimator : MonoBehaviour
    {
        private LudoCharacterData _data;
        private Color _color;
        private string _characterName;

        public void SetData(LudoCharacterData data)
        {
            _data = data;
        }

        public void SetColor(Color color)
        {
            _color = color;
        }

        public void SetCharacter(string characterName)
        {
            _characterName = characterName;
        }

        public void PlayIdle()
        {
            var image = GetComponent<Image>();
            if (!image || !_data) return;
            var sprite = _data.GetIdle(_characterName, _color);
            if (sprite) image.sprite = sprite;
        }
    }
}
