using Sfs2X.Entities.Data;
using UnityEngine;

namespace BubbleShooter
{
    /// <summary>
    /// Ends the round as car_race's menu.GameComplete does: the final score goes to the server once,
    /// with the loading overlay shown.
    /// </summary>
    public class MenuManager : MonoBehaviour
    {
        public static MenuManager Instance { get; private set; }

        // Set by the gameplay (absent from this code).
        public int score;

        private bool isGameover;

        private void Awake()
        {
            Instance = this;
        }

        public void GameComplete()
        {
            if (isGameover) return;
            isGameover = true;

            SFSObject roomObj = new SFSObject();
            roomObj.PutFloat("score", score);
            roomObj.PutBool("isGameOver", true);
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.ScoreGameOver, roomObj, null);

            if (Loading.Instance) Loading.Instance.Show("");
        }
    }
}
