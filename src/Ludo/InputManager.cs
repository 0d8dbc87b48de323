/*
 * Unity UI callbacks: one plays the click sound, and another creates a BackToLobby ButtonClick
 * entity that ButtonClickHandleSystem turns into a leave-room command.
 */
using UnityEngine;

namespace Ludo
{
    public class InputManager : MonoBehaviour
    {
        public void PlayButtonClickSound()
        {
            Common.AudioService.Singleton.Play(SoundType.ButtonClick, 0f);
        }

        public void OnBackToLobbyClick()
        {
            Contexts.sharedInstance.ludo.CreateEntity().AddButtonClick(ButtonType.BackToLobby);
        }

        public void OnChangeTable()
        {
        }
    }
}
