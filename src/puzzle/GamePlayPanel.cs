/*
 * Refreshes the score and best score texts every frame, and opens the more panel through
 * UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace puzzle
{
    public class GamePlayPanel : ShowHidable
    {
        [SerializeField] private Text _scoreTxt;
        [SerializeField] private Text _bestTxt;

        /// <summary>
        /// The property shares the type's name; LevelManager.Score below reads the singleton
        /// instance.
        /// </summary>
        private LevelManager LevelManager => LevelManager.Instance;

        private void Update()
        {
            _scoreTxt.text = LevelManager.Score.ToString();
            _bestTxt.text = GameManager.BEST_SCORE.ToString();
        }

        public void OnClickMore()
        {
            UIManager.Instance.MorePanel.Show();
        }
    }
}
