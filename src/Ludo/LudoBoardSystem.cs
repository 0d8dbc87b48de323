/*
 * Initialize system that keeps the shared contexts; its Initialize method has an empty body, so it
 * does no setup.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable All

namespace Ludo
{
    public class LudoBoardSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public LudoBoardSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
        }
    }
}
