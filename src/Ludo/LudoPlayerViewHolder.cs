/*
 * Drives one player's seat: name, chips, picture, dice, timeout indicator, turn highlight and
 * token views. Start subscribes it to context-wide reset and game-over events, and Link binds it
 * to a player entity for name, picture and timeout updates. SetColor and SetCharacterName only
 * store values that SetPlayer later pushes into every token animator, so they must be called
 * first. StartProgress and StopProgress bracket a turn and, when online, run a per-second
 * countdown.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Entitas;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Color = Ludo.Data.Color;

namespace Ludo
{
    public class LudoPlayerViewHolder : MonoBehaviour, ILudoAnyResetGameListener, ILudoAnyGameOverListener, ILudoPlayerProfilePicListener, ILudoPlayerNameListener, IView
    {
        public TextMeshProUGUI userName;
        public TextMeshProUGUI playerChips;
        public GameObject playerOverlay;
        public TextMeshProUGUI textTimer;
        public DiceView diceView;
        public TimeoutIndicatorView timeoutIndicatorView;
        public GameObject turnHighlightIndicator;
        public List<TokenView> tokenViews;
        public NetworkRawImage profilePicImage;
        public GameObject messagePopup;
        public GameObject playerLeftIndicator;
        public GameObject playerBackground;
        private Color _color;
        private string _characterName;
        private CanvasGroup canvasGroup;
        private string id;
        /// <summary>
        /// Handle of the countdown coroutine, kept so a new turn or StopProgress can stop it.
        /// </summary>
        private Coroutine timerAlertCoroutine;
        private bool isSelf;
        private LudoContext _context;

        private void Start()
        {
            // SetPlayer reads canvasGroup, so it must not be called before Start has run.
            canvasGroup = GetComponent<CanvasGroup>();
            _context = Contexts.sharedInstance.ludo;
            // Separate listener entities, so this view hears reset and game-over from any entity
            // in the ludo context.
            _context.CreateEntity().AddLudoAnyResetGameListener(this);
            _context.CreateEntity().AddLudoAnyGameOverListener(this);
            SetOfflineModeView();
        }

        private void SetOfflineModeView()
        {
            if (!GameData.Offline)
            {
                return;
            }
            
            textTimer.gameObject.SetActive(false);
            timeoutIndicatorView.gameObject.SetActive(false);
        }

        public void SetPlayerChips(double chips)
        {
            // Prefixes sprite 0 of the text's sprite asset and casts the chips to float for
            // display.
            playerChips.text = $"<sprite=0> {(float) chips}";
        }

        public void SetColor(Color color)
        {
            _color = color;
        }

        public void SetCharacterName(string characterName)
        {
            _characterName = characterName;
        }

        internal void SetPlayer(bool isActive)
        {
            // Going inactive first puts the tokens back and stops any countdown, then hides the
            // seat and its tokens behind the overlay.
            if (!isActive) Reset();
            
            canvasGroup.alpha = isActive ? 1 : 0;
            playerOverlay.SetActive(!isActive);
            timeoutIndicatorView.SetDefault();
            playerLeftIndicator.SetActive(!isActive);
            tokenViews.ForEach(x =>
            {
                x.canvasGroup.alpha = isActive ? 1 : 0;
                // Each token animator gets the character data from the unique refs, plus the
                // colour and character name stored earlier.
                x.animator.SetData(_context.teenPattiRefs.value.ludoCharacterData);
                x.animator.SetColor(_color);
                x.animator.SetCharacter(_characterName);
                x.animator.PlayIdle();
            });
        }

        public void StartProgress()
        {
            turnHighlightIndicator.SetActive(true);
            if (isSelf)
            {
                AudioService.Singleton.Play(SoundType.OwnTurn, 0f);
            }
            
            if (GameData.Offline)
            {
                return;
            }
            
            // Stopping the earlier coroutine keeps just one countdown running when a turn
            // restarts.
            if (timerAlertCoroutine != null)
            {
                StopCoroutine(timerAlertCoroutine);
            }

            timerAlertCoroutine = StartCoroutine(StartTimerAlert(15f));
        }

        public void StopProgress()
        {
            turnHighlightIndicator.SetActive(false);
            if (GameData.Offline)
            {
                return;
            }
            
            // The handle is never set back to null, so once any turn has started online, each
            // later StopProgress pauses the music.
            if (timerAlertCoroutine != null)
            {
                AudioService.Singleton.PauseMusic(true);
                StopCoroutine(timerAlertCoroutine);
            }
        }

        /// <summary>
        /// Shows whole seconds from turnTime down to 1, one per second. With 15, the values 15 to 1
        /// are exact in float, so for the own player BeQuick plays at 10 and TimerAlert plays at 6.
        /// The text keeps showing 1 after the loop ends.
        /// </summary>
        private IEnumerator StartTimerAlert(float turnTime)
        {
            var i = turnTime;
            while (i > 0)
            {
                textTimer.text = $"{i}";
                if (isSelf)
                {
                    if (i == 6f)
                    {
                        AudioService.Singleton.Play(SoundType.TimerAlert, 0f);
                    }
                    else if (i == 10f)
                    {
                        AudioService.Singleton.Play(SoundType.BeQuick, 0f);
                    }
                }

                yield return new WaitForSeconds(1);
                i -= 1;
            }
        }

        /// <summary>
        /// Puts every token back at its original spot and ends the turn display; called by
        /// SetPlayer and by the context-wide reset event.
        /// </summary>
        public void Reset()
        {
            tokenViews.ForEach(view => { view.SetOriginalPosition(); });
            StopProgress();
        }

        public void Link(IEntity entity)
        {
            // Throws InvalidCastException if given anything other than a LudoEntity.
            var ludoEntity = (LudoEntity) entity;
            isSelf = ludoEntity.isPlayerSelf;
            id = ludoEntity.playerId.Value;
            ludoEntity.AddTimeoutsListener(timeoutIndicatorView);
            ludoEntity.AddLudoPlayerProfilePicListener(this);
            ludoEntity.AddLudoPlayerNameListener(this);
            // Listeners fire only on later changes, so values the entity already has are applied
            // here directly.
            if (ludoEntity.hasPlayerProfilePic)
            {
                OnPlayerProfilePic(ludoEntity, ludoEntity.playerProfilePic.Value);
            }
            if (ludoEntity.hasPlayerName)
            {
                OnPlayerName(ludoEntity, ludoEntity.playerName.value);
            }
        }

        public void OnPlayerProfilePic(LudoEntity entity, string Value)
        {
            profilePicImage.SetImageUrl(Value);
        }

        public void OnPlayerName(LudoEntity entity, string value)
        {
            SetPlayerName(value);
        }

        private void SetPlayerName(string playerName)
        {
            userName.SetText(playerName, true);
        }

        public void OnAnyGameOver(LudoEntity entity)
        {
            StopProgress();
        }

        public void OnAnyResetGame(LudoEntity entity)
        {
            Reset();
        }

        public string GetId()
        {
            // Null until Link has stored the player's id.
            return id;
        }
    }
}
