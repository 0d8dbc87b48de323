/*
 * Gives network-context entities typed access to Entitas component slots in three shapes. Value
 * components get a getter, a has-check and Add/Replace/Remove methods. Listener components hold a
 * List of callbacks and add helpers that add or remove a single listener. Flag components appear
 * as a bool property. Every value write calls CreateComponent, fills each field of the returned
 * instance, then passes it to AddComponent or ReplaceComponent at the index from
 * NetworkComponentsLookup. The single-listener helpers edit the current list in place and send it
 * back through the matching Replace method, so listener changes take the same path as value
 * changes.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;


/// <summary>
/// Entity type for the network context. Each accessor group below maps to one index in
/// NetworkComponentsLookup, and an entity holds at most one component per index. Add throws when that
/// component is already present. Remove and the typed getters throw when it is absent. Replace
/// works in both cases. All changes throw once the entity has been destroyed.
/// </summary>
public sealed class NetworkEntity : Entitas.Entity, IDestroyEntity {

    /// <summary>
    /// The getter casts whatever sits at this index to AnyDistributeCardListenerComponent. Callers
    /// that cannot be sure the slot is filled should test hasAnyDistributeCardListener first rather
    /// than catch the failure.
    /// </summary>
    public AnyDistributeCardListenerComponent anyDistributeCardListener { get { return (AnyDistributeCardListenerComponent)GetComponent(NetworkComponentsLookup.AnyDistributeCardListener); } }
    public bool hasAnyDistributeCardListener { get { return HasComponent(NetworkComponentsLookup.AnyDistributeCardListener); } }

    /// <summary>
    /// The list is stored by reference, not copied. Later single-listener Add and Remove calls on
    /// this entity edit this same List instance, so a caller that keeps its own reference sees
    /// those edits.
    /// </summary>
    public void AddAnyDistributeCardListener(System.Collections.Generic.List<IAnyDistributeCardListener> newValue) {
        var index = NetworkComponentsLookup.AnyDistributeCardListener;
        // CreateComponent can hand back an instance reused from the pool for this index, which may
        // still hold an older list. The next line assigns value before the component is attached,
        // so nothing stale leaks onto the entity.
        var component = (AnyDistributeCardListenerComponent)CreateComponent(index, typeof(AnyDistributeCardListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A fresh component is built even when one is already attached. The entity therefore always
    /// receives a new instance, and ReplaceComponent can swap it in and signal the change. This
    /// path is what the single-listener helpers below rely on.
    /// </summary>
    public void ReplaceAnyDistributeCardListener(System.Collections.Generic.List<IAnyDistributeCardListener> newValue) {
        var index = NetworkComponentsLookup.AnyDistributeCardListener;
        var component = (AnyDistributeCardListenerComponent)CreateComponent(index, typeof(AnyDistributeCardListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyDistributeCardListener() {
        RemoveComponent(NetworkComponentsLookup.AnyDistributeCardListener);
    }

    /// <summary>
    /// Adds one listener, creating the component on first use. Example: with no component, the list
    /// starts empty, becomes [a], and Replace attaches it. A second call with b reuses that list,
    /// giving [a, b]. List.Add accepts duplicates, so adding a twice stores it twice.
    /// </summary>
    public void AddAnyDistributeCardListener(IAnyDistributeCardListener value) {
        // When the component is present, its existing list is edited in place instead of being
        // rebuilt. The component passed to Replace then wraps the very same List object as before.
        var list = hasAnyDistributeCardListener ? anyDistributeCardListener.value : new System.Collections.Generic.List<IAnyDistributeCardListener>();
        list.Add(value);
        ReplaceAnyDistributeCardListener(list);
    }

    /// <summary>
    /// Reads the list through the typed getter, so the component must already be attached; calling
    /// this on an entity without it fails before anything is removed. List.Remove drops only the
    /// first matching entry and leaves the list unchanged when the listener is absent.
    /// </summary>
    public void RemoveAnyDistributeCardListener(IAnyDistributeCardListener value, bool removeComponentWhenEmpty = true) {
        var list = anyDistributeCardListener.value;
        list.Remove(value);
        // Example: with [a, b], removing a leaves [b], and Replace keeps the component. Removing b
        // then leaves an empty list, and the component is removed when removeComponentWhenEmpty is
        // true. With false, the empty list stays attached through Replace, so
        // hasAnyDistributeCardListener remains true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyDistributeCardListener();
        } else {
            ReplaceAnyDistributeCardListener(list);
        }
    }

    /// <summary>
    /// Same getter pattern as the other listener slots, keyed by
    /// NetworkComponentsLookup.AnyDoubleVarListener. The cast assumes only
    /// AnyDoubleVarListenerComponent is ever stored at that index.
    /// </summary>
    public AnyDoubleVarListenerComponent anyDoubleVarListener { get { return (AnyDoubleVarListenerComponent)GetComponent(NetworkComponentsLookup.AnyDoubleVarListener); } }
    public bool hasAnyDoubleVarListener { get { return HasComponent(NetworkComponentsLookup.AnyDoubleVarListener); } }

    /// <summary>
    /// Attaches the given list as-is. Add throws if this slot is already filled, so code that may
    /// run twice should use the Replace method or the single-listener helper below.
    /// </summary>
    public void AddAnyDoubleVarListener(System.Collections.Generic.List<IAnyDoubleVarListener> newValue) {
        var index = NetworkComponentsLookup.AnyDoubleVarListener;
        var component = (AnyDoubleVarListenerComponent)CreateComponent(index, typeof(AnyDoubleVarListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyDoubleVarListener(System.Collections.Generic.List<IAnyDoubleVarListener> newValue) {
        var index = NetworkComponentsLookup.AnyDoubleVarListener;
        var component = (AnyDoubleVarListenerComponent)CreateComponent(index, typeof(AnyDoubleVarListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyDoubleVarListener() {
        RemoveComponent(NetworkComponentsLookup.AnyDoubleVarListener);
    }

    /// <summary>
    /// Uses the same list-reuse logic as the other listener helpers. The first call creates the
    /// list; every later call appends to it and routes the result through
    /// ReplaceAnyDoubleVarListener, so the replace signal fires on each addition.
    /// </summary>
    public void AddAnyDoubleVarListener(IAnyDoubleVarListener value) {
        var list = hasAnyDoubleVarListener ? anyDoubleVarListener.value : new System.Collections.Generic.List<IAnyDoubleVarListener>();
        list.Add(value);
        ReplaceAnyDoubleVarListener(list);
    }

    /// <summary>
    /// The order is fixed: remove the listener, then check Count, then either drop or replace the
    /// component. Checking Count before removing would leave an empty list attached after the last
    /// listener leaves.
    /// </summary>
    public void RemoveAnyDoubleVarListener(IAnyDoubleVarListener value, bool removeComponentWhenEmpty = true) {
        var list = anyDoubleVarListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyDoubleVarListener();
        } else {
            ReplaceAnyDoubleVarListener(list);
        }
    }

    /// <summary>
    /// Checks and reads the int-variable listener slot. hasAnyIntVarListener only tests presence;
    /// it says nothing about whether the stored list has any entries.
    /// </summary>
    public AnyIntVarListenerComponent anyIntVarListener { get { return (AnyIntVarListenerComponent)GetComponent(NetworkComponentsLookup.AnyIntVarListener); } }
    public bool hasAnyIntVarListener { get { return HasComponent(NetworkComponentsLookup.AnyIntVarListener); } }

    /// <summary>
    /// Once attached, the list also becomes the backing store for the single-listener helpers.
    /// Passing a list that other code keeps changing lets those changes appear here without any
    /// replace signal.
    /// </summary>
    public void AddAnyIntVarListener(System.Collections.Generic.List<IAnyIntVarListener> newValue) {
        var index = NetworkComponentsLookup.AnyIntVarListener;
        var component = (AnyIntVarListenerComponent)CreateComponent(index, typeof(AnyIntVarListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyIntVarListener(System.Collections.Generic.List<IAnyIntVarListener> newValue) {
        var index = NetworkComponentsLookup.AnyIntVarListener;
        var component = (AnyIntVarListenerComponent)CreateComponent(index, typeof(AnyIntVarListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyIntVarListener() {
        RemoveComponent(NetworkComponentsLookup.AnyIntVarListener);
    }

    /// <summary>
    /// Example: two calls with listeners x and y on a fresh entity give [x, y]. The first call
    /// attaches the component through Replace; the second replaces it with a new component around
    /// the same list.
    /// </summary>
    public void AddAnyIntVarListener(IAnyIntVarListener value) {
        var list = hasAnyIntVarListener ? anyIntVarListener.value : new System.Collections.Generic.List<IAnyIntVarListener>();
        list.Add(value);
        ReplaceAnyIntVarListener(list);
    }

    /// <summary>
    /// Requires an attached component. When removeComponentWhenEmpty is left at its default of
    /// true, removing the last listener leaves hasAnyIntVarListener false, and a later
    /// single-listener Add starts over with a new list.
    /// </summary>
    public void RemoveAnyIntVarListener(IAnyIntVarListener value, bool removeComponentWhenEmpty = true) {
        var list = anyIntVarListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyIntVarListener();
        } else {
            ReplaceAnyIntVarListener(list);
        }
    }

    /// <summary>
    /// Reads the ping-pong command listener slot. Like the other listener getters, it casts without
    /// checking presence.
    /// </summary>
    public AnyPingPongCommandListenerComponent anyPingPongCommandListener { get { return (AnyPingPongCommandListenerComponent)GetComponent(NetworkComponentsLookup.AnyPingPongCommandListener); } }
    public bool hasAnyPingPongCommandListener { get { return HasComponent(NetworkComponentsLookup.AnyPingPongCommandListener); } }

    /// <summary>
    /// Set-up path for a full listener list. It fails when the slot is already filled, unlike
    /// ReplaceAnyPingPongCommandListener, which accepts either state.
    /// </summary>
    public void AddAnyPingPongCommandListener(System.Collections.Generic.List<IAnyPingPongCommandListener> newValue) {
        var index = NetworkComponentsLookup.AnyPingPongCommandListener;
        var component = (AnyPingPongCommandListenerComponent)CreateComponent(index, typeof(AnyPingPongCommandListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyPingPongCommandListener(System.Collections.Generic.List<IAnyPingPongCommandListener> newValue) {
        var index = NetworkComponentsLookup.AnyPingPongCommandListener;
        var component = (AnyPingPongCommandListenerComponent)CreateComponent(index, typeof(AnyPingPongCommandListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPingPongCommandListener() {
        RemoveComponent(NetworkComponentsLookup.AnyPingPongCommandListener);
    }

    /// <summary>
    /// Reuses the stored list when present, otherwise starts a new one. In both cases the replace
    /// path runs, so code watching this index is notified even on the first addition.
    /// </summary>
    public void AddAnyPingPongCommandListener(IAnyPingPongCommandListener value) {
        var list = hasAnyPingPongCommandListener ? anyPingPongCommandListener.value : new System.Collections.Generic.List<IAnyPingPongCommandListener>();
        list.Add(value);
        ReplaceAnyPingPongCommandListener(list);
    }

    /// <summary>
    /// Calling this for a listener that was never added still ends in
    /// ReplaceAnyPingPongCommandListener, because Remove returning false is not checked. The list
    /// is unchanged in that case, but the component instance is swapped.
    /// </summary>
    public void RemoveAnyPingPongCommandListener(IAnyPingPongCommandListener value, bool removeComponentWhenEmpty = true) {
        var list = anyPingPongCommandListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyPingPongCommandListener();
        } else {
            ReplaceAnyPingPongCommandListener(list);
        }
    }

    /// <summary>
    /// Reads the SFS-array variable listener slot; the property name keeps the lowercase s prefix
    /// that comes from the type name.
    /// </summary>
    public AnySFSArrayVarListenerComponent anySFSArrayVarListener { get { return (AnySFSArrayVarListenerComponent)GetComponent(NetworkComponentsLookup.AnySFSArrayVarListener); } }
    public bool hasAnySFSArrayVarListener { get { return HasComponent(NetworkComponentsLookup.AnySFSArrayVarListener); } }

    /// <summary>
    /// Stores the list reference directly on the new component. Its contents are not checked, so a
    /// null list is stored as given and only fails later, when a helper reads it.
    /// </summary>
    public void AddAnySFSArrayVarListener(System.Collections.Generic.List<IAnySFSArrayVarListener> newValue) {
        var index = NetworkComponentsLookup.AnySFSArrayVarListener;
        var component = (AnySFSArrayVarListenerComponent)CreateComponent(index, typeof(AnySFSArrayVarListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySFSArrayVarListener(System.Collections.Generic.List<IAnySFSArrayVarListener> newValue) {
        var index = NetworkComponentsLookup.AnySFSArrayVarListener;
        var component = (AnySFSArrayVarListenerComponent)CreateComponent(index, typeof(AnySFSArrayVarListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySFSArrayVarListener() {
        RemoveComponent(NetworkComponentsLookup.AnySFSArrayVarListener);
    }

    /// <summary>
    /// Appends to the current list or to a new one, then replaces the component. Repeated calls
    /// keep adding entries to one list for as long as the component stays attached.
    /// </summary>
    public void AddAnySFSArrayVarListener(IAnySFSArrayVarListener value) {
        var list = hasAnySFSArrayVarListener ? anySFSArrayVarListener.value : new System.Collections.Generic.List<IAnySFSArrayVarListener>();
        list.Add(value);
        ReplaceAnySFSArrayVarListener(list);
    }

    /// <summary>
    /// Relies on anySFSArrayVarListener, so the component has to exist. An empty list is removed
    /// only when removeComponentWhenEmpty is true; otherwise it is kept through Replace.
    /// </summary>
    public void RemoveAnySFSArrayVarListener(IAnySFSArrayVarListener value, bool removeComponentWhenEmpty = true) {
        var list = anySFSArrayVarListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnySFSArrayVarListener();
        } else {
            ReplaceAnySFSArrayVarListener(list);
        }
    }

    /// <summary>
    /// Reads the SFS-object variable listener slot, cast to AnySFSObjectVarListenerComponent.
    /// </summary>
    public AnySFSObjectVarListenerComponent anySFSObjectVarListener { get { return (AnySFSObjectVarListenerComponent)GetComponent(NetworkComponentsLookup.AnySFSObjectVarListener); } }
    public bool hasAnySFSObjectVarListener { get { return HasComponent(NetworkComponentsLookup.AnySFSObjectVarListener); } }

    /// <summary>
    /// Builds the component from a reused or new instance, sets its list, then attaches it. Every
    /// field is set before AddComponent so that no pooled leftover remains.
    /// </summary>
    public void AddAnySFSObjectVarListener(System.Collections.Generic.List<IAnySFSObjectVarListener> newValue) {
        var index = NetworkComponentsLookup.AnySFSObjectVarListener;
        var component = (AnySFSObjectVarListenerComponent)CreateComponent(index, typeof(AnySFSObjectVarListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySFSObjectVarListener(System.Collections.Generic.List<IAnySFSObjectVarListener> newValue) {
        var index = NetworkComponentsLookup.AnySFSObjectVarListener;
        var component = (AnySFSObjectVarListenerComponent)CreateComponent(index, typeof(AnySFSObjectVarListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySFSObjectVarListener() {
        RemoveComponent(NetworkComponentsLookup.AnySFSObjectVarListener);
    }

    /// <summary>
    /// Same append-then-replace sequence as the other listener kinds. Each call yields a new
    /// component instance wrapping the shared list.
    /// </summary>
    public void AddAnySFSObjectVarListener(IAnySFSObjectVarListener value) {
        var list = hasAnySFSObjectVarListener ? anySFSObjectVarListener.value : new System.Collections.Generic.List<IAnySFSObjectVarListener>();
        list.Add(value);
        ReplaceAnySFSObjectVarListener(list);
    }

    /// <summary>
    /// The component must be present. Example: from [p], removing p with the default flag removes
    /// the component; with false, an empty list stays on the entity.
    /// </summary>
    public void RemoveAnySFSObjectVarListener(IAnySFSObjectVarListener value, bool removeComponentWhenEmpty = true) {
        var list = anySFSObjectVarListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnySFSObjectVarListener();
        } else {
            ReplaceAnySFSObjectVarListener(list);
        }
    }

    /// <summary>
    /// Reads the user-count listener slot, cast to AnyUserCountListenerComponent.
    /// </summary>
    public AnyUserCountListenerComponent anyUserCountListener { get { return (AnyUserCountListenerComponent)GetComponent(NetworkComponentsLookup.AnyUserCountListener); } }
    public bool hasAnyUserCountListener { get { return HasComponent(NetworkComponentsLookup.AnyUserCountListener); } }

    /// <summary>
    /// Attaches a caller-supplied list of user-count listeners. It fails if the slot is already
    /// filled.
    /// </summary>
    public void AddAnyUserCountListener(System.Collections.Generic.List<IAnyUserCountListener> newValue) {
        var index = NetworkComponentsLookup.AnyUserCountListener;
        var component = (AnyUserCountListenerComponent)CreateComponent(index, typeof(AnyUserCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyUserCountListener(System.Collections.Generic.List<IAnyUserCountListener> newValue) {
        var index = NetworkComponentsLookup.AnyUserCountListener;
        var component = (AnyUserCountListenerComponent)CreateComponent(index, typeof(AnyUserCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyUserCountListener() {
        RemoveComponent(NetworkComponentsLookup.AnyUserCountListener);
    }

    /// <summary>
    /// Example: on a fresh entity, adding u gives [u] and attaches the component. Adding u again
    /// gives [u, u], because no duplicate check is made before List.Add.
    /// </summary>
    public void AddAnyUserCountListener(IAnyUserCountListener value) {
        var list = hasAnyUserCountListener ? anyUserCountListener.value : new System.Collections.Generic.List<IAnyUserCountListener>();
        list.Add(value);
        ReplaceAnyUserCountListener(list);
    }

    /// <summary>
    /// Removes one occurrence of the listener. With [u, u], the first call leaves [u] and keeps the
    /// component; a second call empties the list and, by default, removes the component.
    /// </summary>
    public void RemoveAnyUserCountListener(IAnyUserCountListener value, bool removeComponentWhenEmpty = true) {
        var list = anyUserCountListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyUserCountListener();
        } else {
            ReplaceAnyUserCountListener(list);
        }
    }

    /// <summary>
    /// Reads the CommandComponent, whose value is a CommandType.
    /// </summary>
    public CommandComponent command { get { return (CommandComponent)GetComponent(NetworkComponentsLookup.Command); } }
    public bool hasCommand { get { return HasComponent(NetworkComponentsLookup.Command); } }

    /// <summary>
    /// Puts a CommandType on this entity. Because each index holds one component, an entity carries
    /// at most one command at a time; replacing it overwrites the earlier one.
    /// </summary>
    public void AddCommand(CommandType newValue) {
        var index = NetworkComponentsLookup.Command;
        var component = (CommandComponent)CreateComponent(index, typeof(CommandComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCommand(CommandType newValue) {
        var index = NetworkComponentsLookup.Command;
        var component = (CommandComponent)CreateComponent(index, typeof(CommandComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCommand() {
        RemoveComponent(NetworkComponentsLookup.Command);
    }

    public ConnectionComponent connection { get { return (ConnectionComponent)GetComponent(NetworkComponentsLookup.Connection); } }
    public bool hasConnection { get { return HasComponent(NetworkComponentsLookup.Connection); } }

    /// <summary>
    /// Stores a Sfs2X.SmartFox instance on the entity. Only the reference is held; removing the
    /// component does not touch the SmartFox object itself.
    /// </summary>
    public void AddConnection(Sfs2X.SmartFox newValue) {
        var index = NetworkComponentsLookup.Connection;
        var component = (ConnectionComponent)CreateComponent(index, typeof(ConnectionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the connection reference. The previous SmartFox instance is simply no longer
    /// referenced here; nothing in this method closes or disposes it.
    /// </summary>
    public void ReplaceConnection(Sfs2X.SmartFox newValue) {
        var index = NetworkComponentsLookup.Connection;
        var component = (ConnectionComponent)CreateComponent(index, typeof(ConnectionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConnection() {
        RemoveComponent(NetworkComponentsLookup.Connection);
    }

    public ConnectionConfigsComponent connectionConfigs { get { return (ConnectionConfigsComponent)GetComponent(NetworkComponentsLookup.ConnectionConfigs); } }
    public bool hasConnectionConfigs { get { return HasComponent(NetworkComponentsLookup.ConnectionConfigs); } }

    /// <summary>
    /// Attaches a ConnectionConfigs value. Whether this is a copy or a shared reference depends on
    /// whether ConnectionConfigs is a struct or a class.
    /// </summary>
    public void AddConnectionConfigs(ConnectionConfigs newValue) {
        var index = NetworkComponentsLookup.ConnectionConfigs;
        var component = (ConnectionConfigsComponent)CreateComponent(index, typeof(ConnectionConfigsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConnectionConfigs(ConnectionConfigs newValue) {
        var index = NetworkComponentsLookup.ConnectionConfigs;
        var component = (ConnectionConfigsComponent)CreateComponent(index, typeof(ConnectionConfigsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConnectionConfigs() {
        RemoveComponent(NetworkComponentsLookup.ConnectionConfigs);
    }

    /// <summary>
    /// A single static instance shared by every NetworkEntity. It is used only when the pool for
    /// the Destroy index is empty, so several entities can hold the same object at once.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// The getter is a pure presence test. The setter turns true/false into adding or removing the
    /// component.
    /// </summary>
    public bool isDestroy {
        get { return HasComponent(NetworkComponentsLookup.Destroy); }
        set {
            // Returning early when the state already matches keeps repeated assignments from
            // reaching AddComponent. Setting true twice would otherwise throw, and setting false
            // on an entity without the flag would reach RemoveComponent, which throws when the
            // component is absent.
            if (value != isDestroy) {
                var index = NetworkComponentsLookup.Destroy;
                if (value) {
                    // The component is popped from the Destroy pool directly instead of going
                    // through CreateComponent. The fallback is the shared static instance, so
                    // setting the flag never allocates.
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

    /// <summary>
    /// A shared instance for the DistributeCard flag, used only when that index's pool has nothing
    /// to pop.
    /// </summary>
    static readonly DistributeCardComponent distributeCardComponent = new DistributeCardComponent();

    /// <summary>
    /// Same toggle logic as isDestroy. Assigning the current value does nothing, so callers may set
    /// it without checking first.
    /// </summary>
    public bool isDistributeCard {
        get { return HasComponent(NetworkComponentsLookup.DistributeCard); }
        set {
            if (value != isDistributeCard) {
                var index = NetworkComponentsLookup.DistributeCard;
                if (value) {
                    // If an instance was pooled earlier, it is popped and reused; otherwise
                    // distributeCardComponent is attached. Either way, AddComponent receives an
                    // object of the flag type for this index.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : distributeCardComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads DoubleVarComponent, which carries both a name and a double value.
    /// </summary>
    public DoubleVarComponent doubleVar { get { return (DoubleVarComponent)GetComponent(NetworkComponentsLookup.DoubleVar); } }
    public bool hasDoubleVar { get { return HasComponent(NetworkComponentsLookup.DoubleVar); } }

    /// <summary>
    /// Both fields are assigned on every write, so a pooled instance cannot keep an old name next
    /// to a new value. An entity holds only one DoubleVar, so a second named variable needs another
    /// entity or a Replace.
    /// </summary>
    public void AddDoubleVar(string newName, double newValue) {
        var index = NetworkComponentsLookup.DoubleVar;
        var component = (DoubleVarComponent)CreateComponent(index, typeof(DoubleVarComponent));
        component.name = newName;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing overwrites the name and the value together. Passing the same name with a new value
    /// is the normal update; passing a different name re-labels the slot.
    /// </summary>
    public void ReplaceDoubleVar(string newName, double newValue) {
        var index = NetworkComponentsLookup.DoubleVar;
        var component = (DoubleVarComponent)CreateComponent(index, typeof(DoubleVarComponent));
        component.name = newName;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDoubleVar() {
        RemoveComponent(NetworkComponentsLookup.DoubleVar);
    }

    public IntVarComponent intVar { get { return (IntVarComponent)GetComponent(NetworkComponentsLookup.IntVar); } }
    public bool hasIntVar { get { return HasComponent(NetworkComponentsLookup.IntVar); } }

    /// <summary>
    /// The name and the int value are both set before AddComponent, so the component is complete
    /// when it is attached.
    /// </summary>
    public void AddIntVar(string newName, int newValue) {
        var index = NetworkComponentsLookup.IntVar;
        var component = (IntVarComponent)CreateComponent(index, typeof(IntVarComponent));
        component.name = newName;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same overwrite rule as ReplaceDoubleVar: name and value always change together.
    /// </summary>
    public void ReplaceIntVar(string newName, int newValue) {
        var index = NetworkComponentsLookup.IntVar;
        var component = (IntVarComponent)CreateComponent(index, typeof(IntVarComponent));
        component.name = newName;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveIntVar() {
        RemoveComponent(NetworkComponentsLookup.IntVar);
    }

    /// <summary>
    /// A shared instance for the LeaveRoomCommand flag, attached when its pool is empty.
    /// </summary>
    static readonly LeaveRoomCommandComponent leaveRoomCommandComponent = new LeaveRoomCommandComponent();

    /// <summary>
    /// Setting true marks this entity with the leave-room flag; setting false removes it. Repeating
    /// the current value is a no-op thanks to the comparison below.
    /// </summary>
    public bool isLeaveRoomCommand {
        get { return HasComponent(NetworkComponentsLookup.LeaveRoomCommand); }
        set {
            if (value != isLeaveRoomCommand) {
                var index = NetworkComponentsLookup.LeaveRoomCommand;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : leaveRoomCommandComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the component holding an Sfs2X SFSObject payload.
    /// </summary>
    public ObjectMessageComponent objectMessage { get { return (ObjectMessageComponent)GetComponent(NetworkComponentsLookup.ObjectMessage); } }
    public bool hasObjectMessage { get { return HasComponent(NetworkComponentsLookup.ObjectMessage); } }

    /// <summary>
    /// Only the reference to the SFSObject is stored, so changes made to that object after this
    /// call show up through objectMessage.value.
    /// </summary>
    public void AddObjectMessage(Sfs2X.Entities.Data.SFSObject newValue) {
        var index = NetworkComponentsLookup.ObjectMessage;
        var component = (ObjectMessageComponent)CreateComponent(index, typeof(ObjectMessageComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceObjectMessage(Sfs2X.Entities.Data.SFSObject newValue) {
        var index = NetworkComponentsLookup.ObjectMessage;
        var component = (ObjectMessageComponent)CreateComponent(index, typeof(ObjectMessageComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveObjectMessage() {
        RemoveComponent(NetworkComponentsLookup.ObjectMessage);
    }

    /// <summary>
    /// Reads PingPongCommandComponent. Its field is Value with a capital V, unlike most components
    /// here, so code reading it must use that spelling.
    /// </summary>
    public PingPongCommandComponent pingPongCommand { get { return (PingPongCommandComponent)GetComponent(NetworkComponentsLookup.PingPongCommand); } }
    public bool hasPingPongCommand { get { return HasComponent(NetworkComponentsLookup.PingPongCommand); } }

    /// <summary>
    /// Sets the capital-V Value field on the reused or new instance before attaching it.
    /// </summary>
    public void AddPingPongCommand(int newValue) {
        var index = NetworkComponentsLookup.PingPongCommand;
        var component = (PingPongCommandComponent)CreateComponent(index, typeof(PingPongCommandComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePingPongCommand(int newValue) {
        var index = NetworkComponentsLookup.PingPongCommand;
        var component = (PingPongCommandComponent)CreateComponent(index, typeof(PingPongCommandComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePingPongCommand() {
        RemoveComponent(NetworkComponentsLookup.PingPongCommand);
    }

    /// <summary>
    /// Reads PlayerCardsComponent, whose value is a single string.
    /// </summary>
    public PlayerCardsComponent playerCards { get { return (PlayerCardsComponent)GetComponent(NetworkComponentsLookup.PlayerCards); } }
    public bool hasPlayerCards { get { return HasComponent(NetworkComponentsLookup.PlayerCards); } }

    /// <summary>
    /// Stores the cards as a string. Any structure within it is up to the code that builds and
    /// parses it.
    /// </summary>
    public void AddPlayerCards(string newValue) {
        var index = NetworkComponentsLookup.PlayerCards;
        var component = (PlayerCardsComponent)CreateComponent(index, typeof(PlayerCardsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the stored string. This swaps in a new component and does not touch the separate
    /// PlayerCardsListener slot or its list.
    /// </summary>
    public void ReplacePlayerCards(string newValue) {
        var index = NetworkComponentsLookup.PlayerCards;
        var component = (PlayerCardsComponent)CreateComponent(index, typeof(PlayerCardsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerCards() {
        RemoveComponent(NetworkComponentsLookup.PlayerCards);
    }

    /// <summary>
    /// Reads the list of IPlayerCardsListener callbacks kept on this entity.
    /// </summary>
    public PlayerCardsListenerComponent playerCardsListener { get { return (PlayerCardsListenerComponent)GetComponent(NetworkComponentsLookup.PlayerCardsListener); } }
    public bool hasPlayerCardsListener { get { return HasComponent(NetworkComponentsLookup.PlayerCardsListener); } }

    public void AddPlayerCardsListener(System.Collections.Generic.List<IPlayerCardsListener> newValue) {
        var index = NetworkComponentsLookup.PlayerCardsListener;
        var component = (PlayerCardsListenerComponent)CreateComponent(index, typeof(PlayerCardsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerCardsListener(System.Collections.Generic.List<IPlayerCardsListener> newValue) {
        var index = NetworkComponentsLookup.PlayerCardsListener;
        var component = (PlayerCardsListenerComponent)CreateComponent(index, typeof(PlayerCardsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerCardsListener() {
        RemoveComponent(NetworkComponentsLookup.PlayerCardsListener);
    }

    /// <summary>
    /// Example: adding listener c to an entity with [] gives [c] through Replace; a second listener
    /// d gives [c, d].
    /// </summary>
    public void AddPlayerCardsListener(IPlayerCardsListener value) {
        var list = hasPlayerCardsListener ? playerCardsListener.value : new System.Collections.Generic.List<IPlayerCardsListener>();
        list.Add(value);
        ReplacePlayerCardsListener(list);
    }

    /// <summary>
    /// The component must be attached. If removeComponentWhenEmpty is false, the emptied list
    /// remains, so a later add reuses that same list instead of creating one.
    /// </summary>
    public void RemovePlayerCardsListener(IPlayerCardsListener value, bool removeComponentWhenEmpty = true) {
        var list = playerCardsListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePlayerCardsListener();
        } else {
            ReplacePlayerCardsListener(list);
        }
    }

    /// <summary>
    /// Reads the string recorded as the player's last action.
    /// </summary>
    public PlayerLastActionComponent playerLastAction { get { return (PlayerLastActionComponent)GetComponent(NetworkComponentsLookup.PlayerLastAction); } }
    public bool hasPlayerLastAction { get { return HasComponent(NetworkComponentsLookup.PlayerLastAction); } }

    public void AddPlayerLastAction(string newValue) {
        var index = NetworkComponentsLookup.PlayerLastAction;
        var component = (PlayerLastActionComponent)CreateComponent(index, typeof(PlayerLastActionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the last-action string with a new component instance, whether or not one was
    /// already attached.
    /// </summary>
    public void ReplacePlayerLastAction(string newValue) {
        var index = NetworkComponentsLookup.PlayerLastAction;
        var component = (PlayerLastActionComponent)CreateComponent(index, typeof(PlayerLastActionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerLastAction() {
        RemoveComponent(NetworkComponentsLookup.PlayerLastAction);
    }

    /// <summary>
    /// Reads the listener list for the last-action slot, cast to PlayerLastActionListenerComponent.
    /// </summary>
    public PlayerLastActionListenerComponent playerLastActionListener { get { return (PlayerLastActionListenerComponent)GetComponent(NetworkComponentsLookup.PlayerLastActionListener); } }
    public bool hasPlayerLastActionListener { get { return HasComponent(NetworkComponentsLookup.PlayerLastActionListener); } }

    public void AddPlayerLastActionListener(System.Collections.Generic.List<IPlayerLastActionListener> newValue) {
        var index = NetworkComponentsLookup.PlayerLastActionListener;
        var component = (PlayerLastActionListenerComponent)CreateComponent(index, typeof(PlayerLastActionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerLastActionListener(System.Collections.Generic.List<IPlayerLastActionListener> newValue) {
        var index = NetworkComponentsLookup.PlayerLastActionListener;
        var component = (PlayerLastActionListenerComponent)CreateComponent(index, typeof(PlayerLastActionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerLastActionListener() {
        RemoveComponent(NetworkComponentsLookup.PlayerLastActionListener);
    }

    /// <summary>
    /// Appends one IPlayerLastActionListener and routes the list through
    /// ReplacePlayerLastActionListener.
    /// </summary>
    public void AddPlayerLastActionListener(IPlayerLastActionListener value) {
        var list = hasPlayerLastActionListener ? playerLastActionListener.value : new System.Collections.Generic.List<IPlayerLastActionListener>();
        list.Add(value);
        ReplacePlayerLastActionListener(list);
    }

    /// <summary>
    /// Removes the first matching listener. Emptying the list removes the whole component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemovePlayerLastActionListener(IPlayerLastActionListener value, bool removeComponentWhenEmpty = true) {
        var list = playerLastActionListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePlayerLastActionListener();
        } else {
            ReplacePlayerLastActionListener(list);
        }
    }

    /// <summary>
    /// A shared instance for the PlayerPack flag. It sits apart from the PlayerPackListener slot
    /// below, which keeps its own list.
    /// </summary>
    static readonly PlayerPackComponent playerPackComponent = new PlayerPackComponent();

    /// <summary>
    /// Toggling the flag leaves PlayerPackListener as it is; both slots are independent indices.
    /// </summary>
    public bool isPlayerPack {
        get { return HasComponent(NetworkComponentsLookup.PlayerPack); }
        set {
            if (value != isPlayerPack) {
                var index = NetworkComponentsLookup.PlayerPack;
                if (value) {
                    // A pooled instance is preferred. The static playerPackComponent is used only
                    // when the pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerPackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the list of IPlayerPackListener callbacks.
    /// </summary>
    public PlayerPackListenerComponent playerPackListener { get { return (PlayerPackListenerComponent)GetComponent(NetworkComponentsLookup.PlayerPackListener); } }
    public bool hasPlayerPackListener { get { return HasComponent(NetworkComponentsLookup.PlayerPackListener); } }

    public void AddPlayerPackListener(System.Collections.Generic.List<IPlayerPackListener> newValue) {
        var index = NetworkComponentsLookup.PlayerPackListener;
        var component = (PlayerPackListenerComponent)CreateComponent(index, typeof(PlayerPackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerPackListener(System.Collections.Generic.List<IPlayerPackListener> newValue) {
        var index = NetworkComponentsLookup.PlayerPackListener;
        var component = (PlayerPackListenerComponent)CreateComponent(index, typeof(PlayerPackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerPackListener() {
        RemoveComponent(NetworkComponentsLookup.PlayerPackListener);
    }

    /// <summary>
    /// Same append-then-replace flow as the other listener helpers, for IPlayerPackListener.
    /// </summary>
    public void AddPlayerPackListener(IPlayerPackListener value) {
        var list = hasPlayerPackListener ? playerPackListener.value : new System.Collections.Generic.List<IPlayerPackListener>();
        list.Add(value);
        ReplacePlayerPackListener(list);
    }

    /// <summary>
    /// Requires the component; with the default flag, removing the last listener drops it from the
    /// entity.
    /// </summary>
    public void RemovePlayerPackListener(IPlayerPackListener value, bool removeComponentWhenEmpty = true) {
        var list = playerPackListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePlayerPackListener();
        } else {
            ReplacePlayerPackListener(list);
        }
    }

    /// <summary>
    /// Reads RoomNameComponent, which holds a string.
    /// </summary>
    public RoomNameComponent roomName { get { return (RoomNameComponent)GetComponent(NetworkComponentsLookup.RoomName); } }
    public bool hasRoomName { get { return HasComponent(NetworkComponentsLookup.RoomName); } }

    /// <summary>
    /// Attaches the room name. Because an entity holds one RoomName at a time, a second room needs
    /// another entity or a Replace.
    /// </summary>
    public void AddRoomName(string newValue) {
        var index = NetworkComponentsLookup.RoomName;
        var component = (RoomNameComponent)CreateComponent(index, typeof(RoomNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRoomName(string newValue) {
        var index = NetworkComponentsLookup.RoomName;
        var component = (RoomNameComponent)CreateComponent(index, typeof(RoomNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRoomName() {
        RemoveComponent(NetworkComponentsLookup.RoomName);
    }

    /// <summary>
    /// Reads SFSArrayVarComponent, holding a name and an ISFSArray; the property name starts with a
    /// lowercase s.
    /// </summary>
    public SFSArrayVarComponent sFSArrayVar { get { return (SFSArrayVarComponent)GetComponent(NetworkComponentsLookup.SFSArrayVar); } }
    public bool hasSFSArrayVar { get { return HasComponent(NetworkComponentsLookup.SFSArrayVar); } }

    /// <summary>
    /// Sets the name and the array reference together. The array is not copied, so later edits to
    /// it are visible through sFSArrayVar.value.
    /// </summary>
    public void AddSFSArrayVar(string newName, Sfs2X.Entities.Data.ISFSArray newValue) {
        var index = NetworkComponentsLookup.SFSArrayVar;
        var component = (SFSArrayVarComponent)CreateComponent(index, typeof(SFSArrayVarComponent));
        component.name = newName;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the name and the array as a pair with a new component instance.
    /// </summary>
    public void ReplaceSFSArrayVar(string newName, Sfs2X.Entities.Data.ISFSArray newValue) {
        var index = NetworkComponentsLookup.SFSArrayVar;
        var component = (SFSArrayVarComponent)CreateComponent(index, typeof(SFSArrayVarComponent));
        component.name = newName;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSFSArrayVar() {
        RemoveComponent(NetworkComponentsLookup.SFSArrayVar);
    }

    /// <summary>
    /// Reads SFSObjectVarComponent, holding a name and an ISFSObject.
    /// </summary>
    public SFSObjectVarComponent sFSObjectVar { get { return (SFSObjectVarComponent)GetComponent(NetworkComponentsLookup.SFSObjectVar); } }
    public bool hasSFSObjectVar { get { return HasComponent(NetworkComponentsLookup.SFSObjectVar); } }

    /// <summary>
    /// Assigns both fields before attaching, so a reused pooled instance cannot keep an old name or
    /// object.
    /// </summary>
    public void AddSFSObjectVar(string newName, Sfs2X.Entities.Data.ISFSObject newValue) {
        var index = NetworkComponentsLookup.SFSObjectVar;
        var component = (SFSObjectVarComponent)CreateComponent(index, typeof(SFSObjectVarComponent));
        component.name = newName;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new name/object pair. The earlier ISFSObject is only dropped from this slot;
    /// nothing here clears it.
    /// </summary>
    public void ReplaceSFSObjectVar(string newName, Sfs2X.Entities.Data.ISFSObject newValue) {
        var index = NetworkComponentsLookup.SFSObjectVar;
        var component = (SFSObjectVarComponent)CreateComponent(index, typeof(SFSObjectVarComponent));
        component.name = newName;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSFSObjectVar() {
        RemoveComponent(NetworkComponentsLookup.SFSObjectVar);
    }

    /// <summary>
    /// Reads TurnTimeComponent with an int value. Units and range are not enforced here, so any
    /// int, including zero or negative values, is stored as given.
    /// </summary>
    public TurnTimeComponent turnTime { get { return (TurnTimeComponent)GetComponent(NetworkComponentsLookup.TurnTime); } }
    public bool hasTurnTime { get { return HasComponent(NetworkComponentsLookup.TurnTime); } }

    /// <summary>
    /// Attaches the turn time. It fails if a TurnTime is already present, so later updates go
    /// through ReplaceTurnTime.
    /// </summary>
    public void AddTurnTime(int newValue) {
        var index = NetworkComponentsLookup.TurnTime;
        var component = (TurnTimeComponent)CreateComponent(index, typeof(TurnTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTurnTime(int newValue) {
        var index = NetworkComponentsLookup.TurnTime;
        var component = (TurnTimeComponent)CreateComponent(index, typeof(TurnTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTurnTime() {
        RemoveComponent(NetworkComponentsLookup.TurnTime);
    }

    /// <summary>
    /// Reads UserCountComponent. Like PingPongCommandComponent, it uses a capital-V Value field.
    /// </summary>
    public UserCountComponent userCount { get { return (UserCountComponent)GetComponent(NetworkComponentsLookup.UserCount); } }
    public bool hasUserCount { get { return HasComponent(NetworkComponentsLookup.UserCount); } }

    /// <summary>
    /// Stores the count as given; no range check is made, so negative values are accepted.
    /// </summary>
    public void AddUserCount(int newValue) {
        var index = NetworkComponentsLookup.UserCount;
        var component = (UserCountComponent)CreateComponent(index, typeof(UserCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new component with the updated count and replaces the current one.
    /// </summary>
    public void ReplaceUserCount(int newValue) {
        var index = NetworkComponentsLookup.UserCount;
        var component = (UserCountComponent)CreateComponent(index, typeof(UserCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUserCount() {
        RemoveComponent(NetworkComponentsLookup.UserCount);
    }

    /// <summary>
    /// Reads WinParticlesPanelComponent, which holds a UnityEngine.GameObject reference.
    /// </summary>
    public WinParticlesPanelComponent winParticlesPanel { get { return (WinParticlesPanelComponent)GetComponent(NetworkComponentsLookup.WinParticlesPanel); } }
    public bool hasWinParticlesPanel { get { return HasComponent(NetworkComponentsLookup.WinParticlesPanel); } }

    /// <summary>
    /// Stores only a reference to the GameObject. Removing or destroying this entity does not
    /// destroy the Unity object, and a destroyed GameObject stays referenced here until replaced or
    /// removed.
    /// </summary>
    public void AddWinParticlesPanel(UnityEngine.GameObject newValue) {
        var index = NetworkComponentsLookup.WinParticlesPanel;
        var component = (WinParticlesPanelComponent)CreateComponent(index, typeof(WinParticlesPanelComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Points the slot at another GameObject. The previous object is left as it was.
    /// </summary>
    public void ReplaceWinParticlesPanel(UnityEngine.GameObject newValue) {
        var index = NetworkComponentsLookup.WinParticlesPanel;
        var component = (WinParticlesPanelComponent)CreateComponent(index, typeof(WinParticlesPanelComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWinParticlesPanel() {
        RemoveComponent(NetworkComponentsLookup.WinParticlesPanel);
    }
}
