/*
 * Fills in the best and current scores once the panel finishes showing, reading them from
 * GameManager and LevelManager before the base completion runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace puzzle
{
    public class GameOverPanel : ShowHidable
    {
        [SerializeField] private Text _bestTxt;
        [SerializeField] private Text _scoreTxt;

        public void OnClickRestart()
        {
        }

        protected override void OnShowCompleted()
        {
            _bestTxt.text = GameManager.BEST_SCORE.ToString();
            _scoreTxt.text = LevelManager.Instance.Score.ToString();
            base.OnShowCompleted();
        }
    }
}
