/// <summary>
/// Choices that outlive a scene: whether the game runs without a server, and the Ludo colour picked.
/// </summary>
public static class GameData
{
    public static bool Offline;
    public static Ludo.Data.Color SelectedColor;
}
