// Small working replacement for the Entitas ECS library, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    // Creates and tracks entities, keeps one group per matcher up to date, holds entity indices.
    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity {

        readonly int _totalComponents;
        readonly ContextInfo _info;
        readonly Func<IEntity, SafeAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly List<TEntity> _entities = new List<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        int _creationIndex;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo,
                       Func<IEntity, SafeAERC> aercFactory, Func<TEntity> entityFactory) {
            _totalComponents = totalComponents;
            _creationIndex = startCreationIndex;
            // Unlike Entitas, which throws when the context info names more or fewer components
            // than totalComponents, this stub does not compare them.
            _info = contextInfo;
            _aercFactory = aercFactory;
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public int count { get { return _entities.Count; } }

        public TEntity CreateEntity() {
            // This stub always makes a fresh entity from the factory. Entitas first reuses a
            // destroyed entity whose retain count has dropped to zero, and raises OnEntityCreated;
            // this stub keeps no reuse stack and has no context events.
            var entity = _entityFactory();
            var e = entity as Entity;
            if (e == null)
                throw new EntitasException("The entity factory of " + this + " made " + entity + ", which is not an Entitas.Entity.",
                    "Derive the entity type from Entitas.Entity.");
            e.Initialize(_creationIndex++, _totalComponents, _componentPools, _aercFactory(entity));
            e.OnComponentAdded += (en, index, c) => UpdateGroups(en, index, c, null, false);
            e.OnComponentRemoved += (en, index, c) => UpdateGroups(en, index, c, null, false);
            e.OnComponentReplaced += (en, index, previous, c) => UpdateGroups(en, index, previous, c, true);
            e.OnDestroyEntity += OnDestroyEntity;
            _entities.Add(entity);
            e.Retain(this);
            return entity;
        }

        void UpdateGroups(Entity e, int index, IComponent component, IComponent newComponent, bool replaced) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var entity = (TEntity)(IEntity)e;
            // A plain for loop: a group event handler may create new groups meanwhile.
            for (int i = 0; i < groups.Count; i++) {
                if (replaced) groups[i].UpdateEntity(entity, index, component, newComponent);
                else groups[i].HandleEntity(entity, index, component);
            }
        }

        void OnDestroyEntity(Entity e) {
            _entities.Remove((TEntity)(IEntity)e);
            e.Release(this);
        }

        public TEntity[] GetEntities() { return _entities.ToArray(); }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            Group<TEntity> group;
            if (_groups.TryGetValue(matcher, out group)) return group;
            group = new Group<TEntity>(matcher);
            foreach (var entity in _entities) group.HandleEntity(entity, -1, null, silently: true);
            _groups.Add(matcher, group);
            foreach (var index in matcher.indices)
                (_groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group<TEntity>>())).Add(group);
            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) {
            if (_entityIndices.ContainsKey(entityIndex.name))
                throw new EntitasException("Cannot add entity index '" + entityIndex.name + "' to " + this + ": the name is taken.",
                    "Entity index names must be unique within a context.");
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            IEntityIndex index;
            if (!_entityIndices.TryGetValue(name, out index))
                throw new EntitasException("Cannot get entity index '" + name + "' from " + this + ": there is none.",
                    "Add it with AddEntityIndex() first.");
            return index;
        }

        public override string ToString() { return _info.name; }
    }

    // The entities of a context that match one matcher, in the order they joined.
    sealed class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {

        public event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityAdded;
        public event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityRemoved;

        internal readonly IMatcher<TEntity> matcher;
        readonly List<TEntity> _list = new List<TEntity>();
        readonly HashSet<TEntity> _set = new HashSet<TEntity>();

        internal Group(IMatcher<TEntity> matcher) { this.matcher = matcher; }

        internal void HandleEntity(TEntity entity, int index, IComponent component, bool silently = false) {
            if (matcher.Matches(entity)) {
                // Entitas also retains an entity while it is a group member, but this group does
                // not.
                if (_set.Add(entity)) {
                    _list.Add(entity);
                    if (!silently) OnEntityAdded?.Invoke(this, entity, index, component);
                }
            } else if (_set.Remove(entity)) {
                _list.Remove(entity);
                if (!silently) OnEntityRemoved?.Invoke(this, entity, index, component);
            }
        }

        // A replace on a member counts as removed (old component) then added (new component).
        internal void UpdateEntity(TEntity entity, int index, IComponent previous, IComponent component) {
            if (!_set.Contains(entity)) return;
            // Entitas raises OnEntityUpdated after these two events, but this stub has no such
            // event.
            OnEntityRemoved?.Invoke(this, entity, index, previous);
            OnEntityAdded?.Invoke(this, entity, index, component);
        }

        public TEntity[] GetEntities() { return _list.ToArray(); }

        public List<TEntity> GetEntities(List<TEntity> buffer) {
            buffer.Clear();
            buffer.AddRange(_list);
            return buffer;
        }

        public TEntity GetSingleEntity() {
            if (_list.Count == 0) return null;
            if (_list.Count > 1)
                throw new EntitasException("Cannot get the single entity from group " + matcher + ": it holds " + _list.Count + " entities.",
                    "Make sure at most one entity matches " + matcher + ".");
            return _list[0];
        }
    }

    public static class ContextExtension {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher)
            where TEntity : class, IEntity {
            return context.CreateCollector(matcher.Added());
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers)
            where TEntity : class, IEntity {
            // Only each trigger's group reaches the Collector here. Entitas also hands it each
            // trigger's group event (added, removed, or both).
            return new Collector<TEntity>(triggers.Select(t => context.GetGroup(t.matcher)).ToArray());
        }
    }
}
