/*
 * Supplies cached and ad hoc matchers that select Login entities by component index.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class LoginMatcher {

    static Entitas.IMatcher<LoginEntity> _matcherDestroy;

    public static Entitas.IMatcher<LoginEntity> Destroy {
        get {
            // Built on first access and then cached, so every later call returns the same
            // instance.
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<LoginEntity>)Entitas.Matcher<LoginEntity>.AllOf(
                    LoginComponentsLookup.Destroy
                );
                // Lets the matcher describe itself with component names instead of bare indices.
                matcher.componentNames = LoginComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// These wrap the generic Matcher factories so callers need not name LoginEntity; unlike
    /// Destroy, their results are not cached.
    /// </summary>
    public static Entitas.IAllOfMatcher<LoginEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<LoginEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<LoginEntity> AllOf(params Entitas.IMatcher<LoginEntity>[] matchers) {
        return Entitas.Matcher<LoginEntity>.AllOf(matchers);
    }

    public static Entitas.IAnyOfMatcher<LoginEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<LoginEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<LoginEntity> AnyOf(params Entitas.IMatcher<LoginEntity>[] matchers) {
        return Entitas.Matcher<LoginEntity>.AnyOf(matchers);
    }
}
