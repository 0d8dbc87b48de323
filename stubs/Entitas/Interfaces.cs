// Small working replacement for the Entitas ECS library, written from its callers.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IComponent { }

    public interface IAERC {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    public interface IEntity {
        int totalComponents { get; }
        int creationIndex { get; }
        bool isEnabled { get; }
        bool HasComponent(int index);
        IComponent GetComponent(int index);
        void Destroy();
    }

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface IAllOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IGroup<TEntity> where TEntity : class, IEntity {
        event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityAdded;
        event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityRemoved;
        event Action<IGroup<TEntity>, TEntity, int, IComponent, IComponent> OnEntityUpdated;
        int count { get; }
        bool ContainsEntity(TEntity entity);
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    public interface ICollector<TEntity> where TEntity : class, IEntity {
        int count { get; }
        HashSet<TEntity> collectedEntities { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
    }

    public interface IEntityIndex {
        string name { get; }
    }

    public interface IContext<TEntity> where TEntity : class, IEntity {
        int count { get; }
        TEntity CreateEntity();
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
        void DestroyAllEntities();
    }

    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }
    public interface ITearDownSystem : ISystem { void TearDown(); }

    public interface IReactiveSystem : IExecuteSystem {
        void Activate();
        void Deactivate();
        void Clear();
    }

    public class EntitasException : Exception {
        public EntitasException(string message, string hint)
            : base(string.IsNullOrEmpty(hint) ? message : message + "\n" + hint) { }
    }

    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    // Tracks which owners hold an entity; each owner may retain it once.
    public sealed class SafeAERC : IAERC {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity) { _entity = entity; }

        public int retainCount { get { return _owners.Count; } }

        public void Retain(object owner) {
            if (!_owners.Add(owner))
                throw new EntitasException("Entity " + _entity + " is already retained by " + owner + ".",
                    "Retain an entity only once per owner.");
        }

        public void Release(object owner) {
            if (!_owners.Remove(owner))
                throw new EntitasException("Entity " + _entity + " is not retained by " + owner + ".",
                    "Release only what the same owner retained.");
        }
    }
}

namespace Entitas.CodeGeneration.Attributes {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = true)]
    public class ContextAttribute : Attribute {
        public readonly string contextName;
        public ContextAttribute(string name) { contextName = name; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class UniqueAttribute : Attribute { }
}
