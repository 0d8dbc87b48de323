/*
 * Maps the Login context's only component, Destroy, to index 0 and gives its name and type.
 */
using System;
using Entitas;

public static class LoginComponentsLookup {

    public const int Destroy = 0;

    public const int TotalComponents = 1;

    public static readonly string[] componentNames = {
        "Destroy"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(DestroyComponent)
    };
}
