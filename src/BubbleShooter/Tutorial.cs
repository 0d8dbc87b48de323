/*
 * Shows a level-specific tutorial caption and picture when the level starts. When the current
 * level has no tutorial, it hides itself and sets the game to playing instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BubbleShooter
{
    public class Tutorial : MonoBehaviour
    {
        public Text label;
        public Image picture;
        public Sprite[] pictures;
        public string[] labels;

        private void Start()
        {
            var levelNo = mainscript.Instance.currentLevel;
            // Levels 1 to 8 map directly to entries 0 to 7, and levels 11, 15, 17, 26 and 41 use
            // entries 8 to 12, so both arrays need at least 13 entries.
            if (levelNo <= 8)
            {
                label.text = labels[levelNo - 1];
                picture.sprite = pictures[levelNo - 1];
            }
            else if (levelNo == 11)
            {
                label.text = labels[8];
                picture.sprite = pictures[8];
            }
            else if (levelNo == 15)
            {
                label.text = labels[9];
                picture.sprite = pictures[9];
            }
            else if (levelNo == 17)
            {
                label.text = labels[10];
                picture.sprite = pictures[10];
            }
            else if (levelNo == 26)
            {
                label.text = labels[11];
                picture.sprite = pictures[11];
            }
            else if (levelNo == 41)
            {
                label.text = labels[12];
                picture.sprite = pictures[12];
            }
            else
            {
                // This level has no tutorial, so play begins at once.
                GameEvent.Instance.GameStatus = GameState.Playing;
                gameObject.SetActive(false);
            }
        }

        private void Update()
        {
        }
    }
}
