/// <summary>
/// Extension commands sent to the server; the name is the request's command.
/// </summary>
public enum CommandType
{
    ScoreGameOver
}
