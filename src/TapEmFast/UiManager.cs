using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

namespace TapEmFast
{
    /// <summary>
    /// The round's UI and score: waits in the waiting room until the room runs, counts the taps
    /// and sends the score to the server as ScoreGameOver messages.
    /// </summary>
    public class UiManager : MonoBehaviour, IScoreGamesAnyGameStateListener
    {
        public static UiManager Instance { get; private set; }

        public bool isGameRunning, isGameover;
        public GameObject waitingRoomUI;
        public GameObject failPanel;
        public Text scoreText;

        private int score;
        private ScoreGamesEntity _gameStateListener;

        private void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            waitingRoomUI.SetActive(true);
            failPanel.SetActive(false);
            // As car_race's menu: the room's game state is read half a second in, then followed.
            Invoke("GetNotificationEntity", 0.5f);
        }

        void GetNotificationEntity()
        {
            _gameStateListener = Contexts.sharedInstance.scoreGames.CreateEntity();
            _gameStateListener.AddScoreGamesAnyGameStateListener(this);
            OnAnyGameState(null, Contexts.sharedInstance.scoreGames.roomEntity.gameState.value);
        }

        public void OnAnyGameState(ScoreGamesEntity entity, string value)
        {
            if (value == "Running")
            {
                isGameRunning = true;
                waitingRoomUI.SetActive(false);
            }
        }

        private void OnDestroy()
        {
            _gameStateListener?.Destroy();
        }

        /// <summary>
        /// Counts only during the round, so Controller.Start's first turn does not score.
        /// </summary>
        public void AddScore()
        {
            if (!isGameRunning || isGameover) return;
            score++;
            scoreText.text = score.ToString();
            SendScore(false);
        }

        /// <summary>
        /// Ends the round: the final score goes out once, and the fail panel opens a second later,
        /// after the fail sound.
        /// </summary>
        public IEnumerator openfailpanel()
        {
            if (isGameover) yield break;
            isGameover = true;
            SendScore(true);
            yield return new WaitForSeconds(1f);
            failPanel.SetActive(true);
        }

        private void SendScore(bool isGameOver)
        {
            SFSObject roomObj = new SFSObject();
            roomObj.PutFloat("score", score);
            roomObj.PutBool("isGameOver", isGameOver);
            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.ScoreGameOver, roomObj, null);
        }
    }
}
