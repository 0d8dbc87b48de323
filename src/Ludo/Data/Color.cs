namespace Ludo.Data
{
    /// <summary>
    /// The four Ludo colours, in seating order round the board.
    /// </summary>
    public enum Color
    {
        Red,
        Green,
        Yellow,
        Blue
    }
}
