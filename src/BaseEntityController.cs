using Entitas;
using UnityEngine;

/// <summary>
/// Start of a scene that runs Entitas systems: the subclass builds `systems` in Start, and they run
/// (then clean up) once a frame.
/// </summary>
public class BaseEntityController : MonoBehaviour
{
    protected Contexts contexts;
    protected Systems systems;

    protected virtual void Start()
    {
        contexts = Contexts.sharedInstance;
    }

    protected virtual void Update()
    {
        systems?.Execute();
        systems?.Cleanup();
    }
}
