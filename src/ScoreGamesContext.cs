/*
 * The context is built from the lookup's slot count, names and types, with creation indices
 * starting at 0. It adds accessors for two entities meant to be unique: the room, kept as a flag,
 * and the holder of TeenPattiRefs.
 */
#pragma warning disable

public sealed partial class ScoreGamesContext : Entitas.Context<ScoreGamesEntity> {

    public ScoreGamesContext()
        : base(ScoreGamesComponentsLookup.TotalComponents,
               0,
               new Entitas.ContextInfo(
                    "ScoreGames",
                    ScoreGamesComponentsLookup.componentNames,
                    ScoreGamesComponentsLookup.componentTypes
                ),
               (entity) => new Entitas.SafeAERC(entity),
               () => new ScoreGamesEntity()
        ) {
    }

    /// <summary>
    /// GetSingleEntity gives null when no entity has Room, and throws when more than one has it.
    /// </summary>
    public ScoreGamesEntity roomEntity { get { return GetGroup(ScoreGamesMatcher.Room).GetSingleEntity(); } }

    public bool isRoom {
        get { return roomEntity != null; }
        set {
            var entity = roomEntity;
            // The setter acts only when the request differs from the current state: setting true
            // twice makes one room entity, and setting false when there is none does nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isRoom = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public ScoreGamesEntity teenPattiRefsEntity { get { return GetGroup(ScoreGamesMatcher.TeenPattiRefs).GetSingleEntity(); } }
    /// <summary>
    /// This throws when there is no holder, since it reads through a null entity.
    /// </summary>
    public TeenPattiRefsComponent teenPattiRefs { get { return teenPattiRefsEntity.teenPattiRefs; } }
    public bool hasTeenPattiRefs { get { return teenPattiRefsEntity != null; } }

    public ScoreGamesEntity SetTeenPattiRefs(Refs newValue) {
        if (hasTeenPattiRefs) {
            throw new Entitas.EntitasException("Could not set TeenPattiRefs!\n" + this + " already has an entity with TeenPattiRefsComponent!",
                "You should check if the context already has a teenPattiRefsEntity before setting it.");
        }
        var entity = CreateEntity();
        entity.AddTeenPattiRefs(newValue);
        return entity;
    }
}
#pragma warning restore
