// Small working replacement for the Entitas ECS library, written from its callers.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IComponent { }

    public interface IEntity {
        bool HasComponent(int index);
        IComponent GetComponent(int index);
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
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    public interface ICollector<TEntity> where TEntity : class, IEntity {
        int count { get; }
        HashSet<TEntity> collectedEntities { get; }
        void ClearCollectedEntities();
    }

    public interface IEntityIndex {
        string name { get; }
    }

    public interface IContext<TEntity> where TEntity : class, IEntity {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }

    public class EntitasException : Exception {
        public EntitasException(string message, string hint)
            : base(string.IsNullOrEmpty(hint) ? message : message + "\n" + hint) { }
    }

    public class ContextInfo {
        public readonly string name;

        /// <summary>
        /// componentNames and componentTypes are ignored; Entitas's ContextInfo keeps both as
        /// public fields beside name.
        /// </summary>
        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
        }
    }

    // Tracks which owners hold an entity; each owner may retain it once.
    public sealed class SafeAERC {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity) { _entity = entity; }

        public void Retain(object owner) {
            // A repeat owner gets a plain EntitasException, where Entitas throws its
            // EntityIsAlreadyRetainedByOwnerException.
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
        /// <summary>
        /// The name is dropped here; Entitas's ContextAttribute keeps it in a public field.
        /// </summary>
        public ContextAttribute(string name) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class UniqueAttribute : Attribute { }
}
