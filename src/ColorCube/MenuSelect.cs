using Sfs2X.Entities.Data;
using UnityEngine;

namespace ColorCube
{
    /// <summary>
    /// The round's end (Refs.ColorCubeInterface): the score is the box-click count that ColorSwap
    /// keeps in PlayerPrefs "colorChange".
    /// </summary>
    public class MenuSelect : MonoBehaviour
    {
        public bool isGameover;

        void Start()
        {
            // Each round counts its own clicks.
            PlayerPrefs.SetInt("colorChange", 0);
        }

        /// <summary>
        /// Sends the final score once; later calls do nothing.
        /// </summary>
        public void GameOver()
        {
            if (isGameover) return;
            isGameover = true;

            SFSObject roomObj = new SFSObject();
            roomObj.PutFloat("score", PlayerPrefs.GetInt("colorChange"));
            roomObj.PutBool("isGameOver", true);
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.ScoreGameOver, roomObj, null);
        }
    }
}
