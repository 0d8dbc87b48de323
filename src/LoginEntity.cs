/*
 * Gives Login entities an isDestroy flag that adds or removes the Destroy component.
 */
using Entitas;

public sealed class LoginEntity : Entitas.Entity, IDestroyEntity
{

    /// <summary>
    /// Shared fallback instance, used when the pool has no instance to reuse.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    public bool isDestroy {
        get { return HasComponent(LoginComponentsLookup.Destroy); }
        set {
            // Setting the current value again does nothing.
            if (value != isDestroy) {
                var index = LoginComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
