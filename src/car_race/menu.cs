/*
 * Runs a networked round. It shows the waiting room, subscribes to the shared room's game state,
 * and switches to gameplay UI and starts the timer once the state is "Running". Scores go to the
 * server as SFS objects holding the coin total and an isGameOver flag: a running update on each
 * coin, and a final one once per round.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

namespace car_race
{
    public class menu : MonoBehaviour, IScoreGamesAnyGameStateListener
	{
        public Text coins;
        public Text bestScore;

        public GameObject GamePlayUI;
        public GameObject MainMenuUI;

        [SerializeField]
        private GameObject waitingRoomUI;

        public static menu Instance { get; private set; }

        /// <summary>
        /// isGameRunning stops the round from starting twice; isGameover stops the final score from
        /// being sent twice.
        /// </summary>
        public bool isGameRunning = false, isGameover;

        public Timer timerTxtBinder;

        private ScoreGamesEntity _gameStateListener;

        private void Awake()
        {
            Instance = this;
        }

        // Use this for initialization
        void Start()
        {
            waitingRoomUI.SetActive(true);
            GamePlayUI.SetActive(false);
            MainMenuUI.SetActive(true);
            // Waits half a second before reading the room's game state. If the room already
            // reports "Running", play starts without the start signal; from then on the start
            // signal is a later change of the game state to "Running".
            Invoke("GetNotificationEntity", 0.5f);
        }

        void GetNotificationEntity()
        {
            // This entity carries the listener and is destroyed in OnDestroy.
            _gameStateListener = Contexts.sharedInstance.scoreGames.CreateEntity();
            _gameStateListener.AddScoreGamesAnyGameStateListener(this);
            if (Contexts.sharedInstance.scoreGames.roomEntity.gameState.value == "Running")
            {
                running();
            }
        }

        public void OnAnyGameState(ScoreGamesEntity entity, string value)
        {
            if (value == "Running") running();
        }

        // The listener goes with the scene, so a reloaded scene's signal reaches only its own menu.
        private void OnDestroy()
        {
            _gameStateListener?.Destroy();
        }

        void Levels(string level)
        {
            GamePlayUI.SetActive(true);
            MainMenuUI.SetActive(false);

            // The round timer starts only once the game is running, not when the scene loads.
            timerTxtBinder.StartTimer();
        }

        public void scoreupdate()
        {

            // The float score holds the coin count, not Score's time-based value.
            SFSObject roomObj = new SFSObject();
            roomObj.PutFloat("score", CoinsScript.Coins);
            roomObj.PutBool("isGameOver", false);

            NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.ScoreGameOver, roomObj, null);

        }

        public void GameComplete()
        {
            Debug.Log("send score : " + (isGameover).ToString() + " : " + (CoinsScript.Coins).ToString());
            // Only the first call sends isGameOver true and shows the loading screen. The flag is
            // set afterwards, so later calls do nothing.
            if (!isGameover)
            {
                SFSObject roomObj = new SFSObject();
                roomObj.PutFloat("score", CoinsScript.Coins);
                roomObj.PutBool("isGameOver", true);
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.ScoreGameOver, roomObj, null);

                Loading.Instance.Show("");
            }
            isGameover = true;
        }

        public void StartTheGame()
        {
            isGameRunning = true;
            waitingRoomUI.SetActive(false);
            Levels("");
        }

        /// <summary>
        /// Unlike GameComplete, this also stops engine sound 2 and triggers iuManager's game over,
        /// both under the same once-only guard.
        /// </summary>
        public void gameComplete()
        {

            if (!isGameover)
            {
                AudioManager.Instance.stopCarSound2();
                iuManager.Instance.gameOverActivated();
                GameComplete();
            }
        }

        public void ShowWaitingRoom()
        {
            waitingRoomUI.SetActive(true);
        }

        /// <summary>
        /// Both the delayed check and the state listener can call this, and the flag makes the
        /// second call a no-op.
        /// </summary>
        public void running()
        {
            if (!isGameRunning)
            {
                StartTheGame();
            }
        }

        public void GameQuit()
        {
            Debug.Log("GameQuit : Call...");
            // Leaving is requested by creating a button-click entity for BackToLobby, not by
            // loading a scene here.
            Contexts.sharedInstance.scoreGames.CreateEntity().AddButtonClick(ScoreGames.ButtonType.BackToLobby);
        }
    }
}
