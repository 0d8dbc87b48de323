using Entitas;

/// <summary>
/// A context manages the lifecycle of entities and groups.
///     You can create, destroy and get entities and groups of a specific context.
/// </summary>
public sealed class LoginContext : Entitas.Context<LoginEntity> {

    /// <summary>
    /// Entity indices start at 0. SafeAERC tracks which owners retain each entity, and the factory
    /// creates the LoginEntity type.
    /// </summary>
    public LoginContext() : base(
        LoginComponentsLookup.TotalComponents,
        0,
        new Entitas.ContextInfo(
            "Login",
            LoginComponentsLookup.componentNames,
            LoginComponentsLookup.componentTypes
        ),
        (entity) => new Entitas.SafeAERC(entity),
        () => new LoginEntity()
    ) {
    }
}
