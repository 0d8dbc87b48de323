// Small working replacement for the Entitas ECS library, written from its callers.
using System;
using System.Collections.Generic;

namespace Entitas {

    // Collects the entities that enter its groups until cleared; active from the start.
    sealed class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {

        public HashSet<TEntity> collectedEntities { get; } = new HashSet<TEntity>();
        public int count { get { return collectedEntities.Count; } }

        internal Collector(IGroup<TEntity>[] groups) {
            foreach (var group in groups) group.OnEntityAdded += Collect;
        }

        void Collect(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            if (collectedEntities.Add(entity)) (entity as Entity)?.Retain(this);
        }

        public void ClearCollectedEntities() {
            foreach (var entity in collectedEntities) (entity as Entity)?.Release(this);
            collectedEntities.Clear();
        }
    }

    // Runs Execute(list) on the collected entities that still pass Filter.
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity {

        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Execute() {
            if (_collector.count == 0) return;
            foreach (var entity in _collector.collectedEntities)
                if (Filter(entity)) _buffer.Add(entity);
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try {
                Execute(_buffer);
            } finally {
                _buffer.Clear();
            }
        }
    }

    // Runs its children's Initialize/Execute/Cleanup in the order they were added.
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem {

        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();

        public Systems() { }

        /// <summary>
        /// Children are sorted into three phases only; Entitas's Systems also keeps ITearDownSystem
        /// children and runs them in TearDown.
        /// </summary>
        public virtual Systems Add(ISystem system) {
            if (system is IInitializeSystem i) _initializeSystems.Add(i);
            if (system is IExecuteSystem e) _executeSystems.Add(e);
            if (system is ICleanupSystem c) _cleanupSystems.Add(c);
            return this;
        }

        public virtual void Initialize() { foreach (var s in _initializeSystems) s.Initialize(); }
        public virtual void Execute() { foreach (var s in _executeSystems) s.Execute(); }
        public virtual void Cleanup() { foreach (var s in _cleanupSystems) s.Cleanup(); }
    }

    // Finds the one entity of a group by a key taken from its component.
    public class PrimaryEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {

        readonly Func<TEntity, IComponent, TKey> _getKey;
        readonly Dictionary<TKey, TEntity> _entities = new Dictionary<TKey, TEntity>();
        readonly Dictionary<TEntity, TKey> _keys = new Dictionary<TEntity, TKey>();

        public string name { get; }

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            this.name = name;
            _getKey = getKey;
            var g = group as Group<TEntity>;
            foreach (var entity in group.GetEntities()) {
                // Entitas passes a null component to getKey when indexing the entities already in
                // the group; here the component is read whenever the group's matcher has exactly
                // one index.
                var component = g != null && g.matcher.indices.Length == 1 ? entity.GetComponent(g.matcher.indices[0]) : null;
                Add(group, entity, -1, component);
            }
            group.OnEntityAdded += Add;
            group.OnEntityRemoved += Remove;
        }

        public TEntity GetEntity(TKey key) {
            TEntity entity;
            return key != null && _entities.TryGetValue(key, out entity) ? entity : null;
        }

        void Add(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            var key = _getKey(entity, component);
            if (key == null) return;
            TEntity other;
            if (_entities.TryGetValue(key, out other) && other != entity)
                throw new EntitasException("Entity for key '" + key + "' already exists in index '" + name + "': " + other + ".",
                    "Only one entity per key is allowed in a primary entity index.");
            TKey old;
            if (_keys.TryGetValue(entity, out old)) _entities.Remove(old);
            _entities[key] = entity;
            _keys[entity] = key;
        }

        void Remove(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            TKey key;
            if (!_keys.TryGetValue(entity, out key)) return;
            _keys.Remove(entity);
            _entities.Remove(key);
        }
    }
}
