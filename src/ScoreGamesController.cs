/// <summary>
/// The start of a score-game scene (car race, Tap 'Em Fast, Color Cube, Bubble Shooter), the
/// counterpart of LudoController: sets the scoreGames refs and room entity, initializes the network
/// service and runs ScoreGamesSystems every frame.
/// </summary>
public class ScoreGamesController : BaseEntityController
{
    public Refs refs;

    protected override void Start()
    {
        base.Start();
        // A reloaded scene brings new refs while the shared contexts keep the old entity.
        var refsEntity = contexts.scoreGames.GetGroup(ScoreGamesMatcher.TeenPattiRefs).GetSingleEntity();
        if (refsEntity != null) refsEntity.ReplaceTeenPattiRefs(refs);
        else contexts.scoreGames.SetTeenPattiRefs(refs);

        // The room's GameState is empty until the server's "gameState" room variable arrives;
        // car_race's menu reads it half a second in.
        contexts.scoreGames.isRoom = true;
        if (!contexts.scoreGames.roomEntity.hasGameState) contexts.scoreGames.roomEntity.AddGameState("");

        NetworkEntityService.Singleton.Initialize(contexts, GameData.Offline);
        systems = new ScoreGamesSystems(contexts);
        systems.Initialize();
    }
}
