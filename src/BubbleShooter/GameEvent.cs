/*
 * Holds the BubbleShooter round state in a static Instance, which the most recently awakened
 * GameEvent sets.
 */
using UnityEngine;

namespace BubbleShooter
{
    public enum GameState
    {
        Waiting,
        Playing
    }

    public class GameEvent : MonoBehaviour
    {
        public static GameEvent Instance { get; private set; }

        public GameState GameStatus;

        private void Awake()
        {
            Instance = this;
        }
    }
}
