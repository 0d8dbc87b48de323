using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Ludo
{
    /// <summary>
    /// Shows an emoji a player sent in the message popup of that player's seat for two seconds.
    /// </summary>
    public class EmojiManager : MonoBehaviour
    {
        public static EmojiManager Instance;

        public List<Sprite> emojis;

        private readonly Dictionary<GameObject, Coroutine> _hideCoroutines = new Dictionary<GameObject, Coroutine>();

        private void Awake()
        {
            Instance = this;
        }

        public void ShowEmoji(ISFSObject data)
        {
            string username = data.GetUtfString("username");
            var seat = Contexts.sharedInstance.ludo.ludoSlots.value.Find(s => s.GetId() == username);
            int emoji = data.GetInt("emoji");
            if (!seat || emoji < 0 || emoji >= emojis.Count) return;

            var popup = seat.messagePopup;
            var image = popup.GetComponent<Image>();
            if (image) image.sprite = emojis[emoji];
            popup.SetActive(true);

            // A new emoji on the same seat gets its own full two seconds.
            if (_hideCoroutines.TryGetValue(popup, out var running)) StopCoroutine(running);
            _hideCoroutines[popup] = StartCoroutine(Hide(popup));
        }

        private IEnumerator Hide(GameObject popup)
        {
            yield return new WaitForSeconds(2f);
            popup.SetActive(false);
            _hideCoroutines.Remove(popup);
        }
    }
}
