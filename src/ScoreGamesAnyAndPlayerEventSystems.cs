/*
 * Turns component additions in the ScoreGames context into callbacks on listener interfaces, with
 * one reactive system per component. Each system's collector gathers entities that gained its
 * component. Filter drops those that no longer qualify when the system runs, and Execute walks the
 * rest. The four Any systems broadcast each change to all listeners held by any entity in a
 * listener group. The three Player systems notify only the listeners attached to the changed
 * entity itself. Each system copies listener lists into a private buffer before calling them.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// Broadcasts game state: an entity that gains GameState is reported to every Any game state
/// listener, whichever entity holds it.
/// </summary>
public sealed class ScoreGamesAnyGameStateEventSystem : ReactiveSystem<ScoreGamesEntity> {

    /// <summary>
    /// Entities carrying Any game state listener components; the context keeps the group current,
    /// so listeners added after construction are still reached.
    /// </summary>
    readonly IGroup<ScoreGamesEntity> _listeners;
    /// <summary>
    /// Reused list that the group's members are copied into, so the loop walks a snapshot rather
    /// than the live group.
    /// </summary>
    readonly System.Collections.Generic.List<ScoreGamesEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IScoreGamesAnyGameStateListener> _listenerBuffer;

    public ScoreGamesAnyGameStateEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listeners = contexts.scoreGames.GetGroup(ScoreGamesMatcher.ScoreGamesAnyGameStateListener);
        _entityBuffer = new System.Collections.Generic.List<ScoreGamesEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesAnyGameStateListener>();
    }

    /// <summary>
    /// Collects only additions of GameState; removing the component produces no callback.
    /// </summary>
    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.GameState.Added());
    }

    /// <summary>
    /// An entity may lose GameState between collection and execution; this check skips it, so
    /// e.gameState below is never read from an absent component.
    /// </summary>
    protected override bool  Filter(ScoreGamesEntity entity) {
        return entity.hasGameState;
    }

    /// <summary>
    /// The nested loops make one call per changed entity per listener: two new states and three
    /// listener entities with one listener each give six OnAnyGameState calls.
    /// </summary>
    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var comp = e.gameState;
            // Fetched again for each changed entity, so a listener entity added or removed by an
            // earlier callback is seen on the next changed entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying first means a listener that adds or removes listeners during its
                // callback changes the component's list, not the one being iterated.
                _listenerBuffer.AddRange(listenerEntity.scoreGamesAnyGameStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    // The changed entity is passed with the value because the listener usually
                    // sits on a different entity.
                    listener.OnAnyGameState(e, comp.value);
                }
            }
        }
    }
}
/// <summary>
/// Same broadcast pattern, triggered by HandId additions and passing the hand id value.
/// </summary>
public sealed class ScoreGamesAnyHandIdEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly IGroup<ScoreGamesEntity> _listeners;
    readonly System.Collections.Generic.List<ScoreGamesEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IScoreGamesAnyHandIdListener> _listenerBuffer;

    public ScoreGamesAnyHandIdEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listeners = contexts.scoreGames.GetGroup(ScoreGamesMatcher.ScoreGamesAnyHandIdListener);
        _entityBuffer = new System.Collections.Generic.List<ScoreGamesEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesAnyHandIdListener>();
    }

    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.HandId.Added());
    }

    protected override bool  Filter(ScoreGamesEntity entity) {
        return entity.hasHandId;
    }

    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var comp = e.handId;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.scoreGamesAnyHandIdListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyHandId(e, comp.value);
                }
            }
        }
    }
}
/// <summary>
/// Broadcasts the ResetGame flag; a flag carries no value, so listeners get only the entity.
/// </summary>
public sealed class ScoreGamesAnyResetGameEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly IGroup<ScoreGamesEntity> _listeners;
    readonly System.Collections.Generic.List<ScoreGamesEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IScoreGamesAnyResetGameListener> _listenerBuffer;

    public ScoreGamesAnyResetGameEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listeners = contexts.scoreGames.GetGroup(ScoreGamesMatcher.ScoreGamesAnyResetGameListener);
        _entityBuffer = new System.Collections.Generic.List<ScoreGamesEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesAnyResetGameListener>();
    }

    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.ResetGame.Added());
    }

    protected override bool  Filter(ScoreGamesEntity entity) {
        // Flags are checked with isResetGame, which is false if the flag was cleared before
        // execution.
        return entity.isResetGame;
    }

    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.scoreGamesAnyResetGameListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyResetGame(e);
                }
            }
        }
    }
}
/// <summary>
/// Same broadcast pattern for Time additions, passing the time value to every Any time listener.
/// </summary>
public sealed class ScoreGamesAnyTimeEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly IGroup<ScoreGamesEntity> _listeners;
    readonly System.Collections.Generic.List<ScoreGamesEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IScoreGamesAnyTimeListener> _listenerBuffer;

    public ScoreGamesAnyTimeEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listeners = contexts.scoreGames.GetGroup(ScoreGamesMatcher.ScoreGamesAnyTimeListener);
        _entityBuffer = new System.Collections.Generic.List<ScoreGamesEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesAnyTimeListener>();
    }

    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.Time.Added());
    }

    protected override bool  Filter(ScoreGamesEntity entity) {
        return entity.hasTime;
    }

    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var comp = e.time;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.scoreGamesAnyTimeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTime(e, comp.value);
                }
            }
        }
    }
}
/// <summary>
/// Notifies only the listeners stored on the entity whose PlayerChips was added; there is no
/// listener group or entity buffer.
/// </summary>
public sealed class ScoreGamesPlayerChipsEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly System.Collections.Generic.List<IScoreGamesPlayerChipsListener> _listenerBuffer;

    public ScoreGamesPlayerChipsEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesPlayerChipsListener>();
    }

    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.PlayerChips.Added());
    }

    protected override bool  Filter(ScoreGamesEntity entity) {
        // Both checks are needed: without the listener check, Execute would read
        // e.scoreGamesPlayerChipsListener from an entity that has none, so entities with chips but
        // no listener are skipped.
        return entity.hasPlayerChips && entity.hasScoreGamesPlayerChipsListener;
    }

    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var comp = e.playerChips;
            _listenerBuffer.Clear();
            // Copied for the same reason as in the Any systems: a callback may edit this entity's
            // own listener list.
            _listenerBuffer.AddRange(e.scoreGamesPlayerChipsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerChips(e, comp.value);
            }
        }
    }
}
/// <summary>
/// Per entity notification of PlayerName additions; the entity must carry its own name listener
/// component.
/// </summary>
public sealed class ScoreGamesPlayerNameEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly System.Collections.Generic.List<IScoreGamesPlayerNameListener> _listenerBuffer;

    public ScoreGamesPlayerNameEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesPlayerNameListener>();
    }

    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.PlayerName.Added());
    }

    protected override bool  Filter(ScoreGamesEntity entity) {
        return entity.hasPlayerName && entity.hasScoreGamesPlayerNameListener;
    }

    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var comp = e.playerName;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.scoreGamesPlayerNameListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerName(e, comp.value);
            }
        }
    }
}
/// <summary>
/// Per entity notification of PlayerProfilePic additions, with the same filter and buffer pattern
/// as the chips and name systems.
/// </summary>
public sealed class ScoreGamesPlayerProfilePicEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly System.Collections.Generic.List<IScoreGamesPlayerProfilePicListener> _listenerBuffer;

    public ScoreGamesPlayerProfilePicEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listenerBuffer = new System.Collections.Generic.List<IScoreGamesPlayerProfilePicListener>();
    }

    protected override ICollector<ScoreGamesEntity>  GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.PlayerProfilePic.Added());
    }

    protected override bool  Filter(ScoreGamesEntity entity) {
        return entity.hasPlayerProfilePic && entity.hasScoreGamesPlayerProfilePicListener;
    }

    protected override void  Execute(System.Collections.Generic.List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var comp = e.playerProfilePic;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.scoreGamesPlayerProfilePicListener.value);
            foreach (var listener in _listenerBuffer) {
                // This component exposes its data as Value, unlike the lowercase value of the
                // others here.
                listener.OnPlayerProfilePic(e, comp.Value);
            }
        }
    }
}
