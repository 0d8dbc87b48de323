using ScoreGames;

/// <summary>
/// The systems of a score-game scene: the network system first, so that room variables it hands
/// on are applied in the same frame, then the handlers, the event systems and the isDestroy
/// cleanup.
/// </summary>
public class ScoreGamesSystems : Feature
{
    public ScoreGamesSystems(Contexts contexts) : base("ScoreGames Systems")
    {
        Add(new ScoreGamesNetworkSystem(contexts));
        Add(new ScoreGamesRoomVariableSystem(contexts));
        Add(new ScoreGamesButtonClickHandleSystem(contexts));
        Add(new ScoreGamesEventSystems(contexts));
        Add(new NetworkEventSystems(contexts));
        Add(new DestroyEntitySystem(contexts));
    }
}
