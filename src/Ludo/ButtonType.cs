/*
 * Button kinds; AddButtonClick stores one boxed as a System.Enum.
 */
namespace Ludo
{
    public enum ButtonType
    {
        BackToLobby
    }
}
