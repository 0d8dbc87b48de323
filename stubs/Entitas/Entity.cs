// Small working replacement for the Entitas ECS library, written from its callers.
using System;
using System.Collections.Generic;
using System.Text;

namespace Entitas {

    // A set of component slots, one per component index. Removed or replaced components go back
    // to the pool of their index, shared by all entities of the context.
    public class Entity : IEntity {

        public event Action<Entity, int, IComponent> OnComponentAdded;
        public event Action<Entity, int, IComponent> OnComponentRemoved;
        public event Action<Entity, int, IComponent, IComponent> OnComponentReplaced;
        public event Action<Entity> OnDestroyEntity;

        IComponent[] _components;
        Stack<IComponent>[] _pools;
        SafeAERC _aerc;

        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }

        public Entity() { }

        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] pools, SafeAERC aerc) {
            this.creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            _pools = pools;
            _aerc = aerc;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component) {
            CheckEnabled("add a component to");
            if (_components[index] != null)
                throw new EntitasException("Cannot add component " + Name(index) + " to " + this + ": it is already there.",
                    "Check has" + Name(index) + " first, or use Replace" + Name(index) + "().");
            _components[index] = component;
            OnComponentAdded?.Invoke(this, index, component);
        }

        public void RemoveComponent(int index) {
            CheckEnabled("remove a component from");
            if (_components[index] == null)
                throw new EntitasException("Cannot remove component index " + index + " from " + this + ": it is not there.",
                    "Check the has-property first.");
            var previous = _components[index];
            _components[index] = null;
            // Here the old component goes to the pool before OnComponentRemoved runs. Entitas
            // raises the event first and pools the component afterwards, and it does the same on
            // replace.
            GetComponentPool(index).Push(previous);
            OnComponentRemoved?.Invoke(this, index, previous);
        }

        // Adds when absent, removes when component is null, otherwise swaps and raises replaced.
        public void ReplaceComponent(int index, IComponent component) {
            CheckEnabled("replace a component of");
            var previous = _components[index];
            if (previous == null) {
                if (component != null) AddComponent(index, component);
            } else if (component == null) {
                RemoveComponent(index);
            } else {
                _components[index] = component;
                if (previous != component) GetComponentPool(index).Push(previous);
                OnComponentReplaced?.Invoke(this, index, previous, component);
            }
        }

        public IComponent GetComponent(int index) {
            var component = _components[index];
            if (component == null)
                throw new EntitasException("Cannot get component index " + index + " from " + this + ": it is not there.",
                    "Check the has-property first.");
            return component;
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        public Stack<IComponent> GetComponentPool(int index) {
            return _pools[index] ?? (_pools[index] = new Stack<IComponent>());
        }

        public IComponent CreateComponent(int index, Type type) {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        // Removes every component (groups drop the entity through the removed events), then
        // disables the entity and lets its context forget it.
        public void Destroy() {
            // In Entitas, Destroy only raises OnDestroyEntity, and the context then disables the
            // entity and removes its components. This stub strips the components and disables the
            // entity itself, before the event.
            CheckEnabled("destroy");
            for (int i = 0; i < _components.Length; i++)
                if (_components[i] != null) RemoveComponent(i);
            isEnabled = false;
            OnDestroyEntity?.Invoke(this);
            OnComponentAdded = null;
            OnComponentRemoved = null;
            OnComponentReplaced = null;
            OnDestroyEntity = null;
        }

        public void Retain(object owner) { _aerc.Retain(owner); }
        public void Release(object owner) { _aerc.Release(owner); }

        public override string ToString() {
            var sb = new StringBuilder("Entity_").Append(creationIndex).Append('(');
            var first = true;
            for (int i = 0; i < (_components?.Length ?? 0); i++) {
                if (_components[i] == null) continue;
                if (!first) sb.Append(", ");
                sb.Append(Name(i));
                first = false;
            }
            return sb.Append(')').ToString();
        }

        string Name(int index) {
            var c = _components[index];
            if (c == null) return index.ToString();
            var name = c.GetType().Name;
            return name.EndsWith("Component") ? name.Substring(0, name.Length - "Component".Length) : name;
        }

        void CheckEnabled(string action) {
            if (!isEnabled)
                throw new EntitasException("Cannot " + action + " " + this + ": the entity is destroyed or not created by a context.",
                    "Do not keep using an entity after Destroy().");
        }
    }
}
