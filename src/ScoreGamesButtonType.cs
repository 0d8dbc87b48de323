/*
 * These are the button identities that ScoreGamesButtonClickHandleSystem matches on click values.
 */
namespace ScoreGames
{
    public enum ButtonType
    {
        BackToLobby
    }
}
