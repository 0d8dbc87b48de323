/*
 * Attribute assigning component classes to the Entitas Network context.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class NetworkAttribute : ContextAttribute {

    public NetworkAttribute() : base("Network") {
    }
}
