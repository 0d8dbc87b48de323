/*
 * Attribute that assigns components to the Login context for Entitas code generation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class LoginAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public LoginAttribute() : base("Login") {
    }
}
