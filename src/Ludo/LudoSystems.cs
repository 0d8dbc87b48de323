using Ludo;

/// <summary>
/// The Ludo table's systems, in frame order: the network first (its events become entities), then
/// the variable hand-on (so MySlot is set before AddPlayerSystem seats anyone in the same frame), the
/// table systems, the event systems, and last the cleanup of entities flagged isDestroy.
/// </summary>
public class LudoSystems : Feature
{
    public LudoSystems(Contexts contexts) : base("Ludo Systems")
    {
        Add(new InitializeNetworkSystem(contexts));
        Add(new PlayerVariableSystem(contexts));
        Add(new RoomVariableSystem(contexts));
        Add(new AddPlayerSystem(contexts));
        Add(new AddViewSystem(contexts));
        Add(new ButtonClickHandleSystem(contexts));
        Add(new LudoBoardSystem(contexts));
        Add(new LudoEventSystems(contexts));
        Add(new NetworkEventSystems(contexts));
        Add(new DestroyEntitySystem(contexts));
    }
}
