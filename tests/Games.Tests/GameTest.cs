using System;
using UnityEngine;
using Xunit;

// The engine stand-in, the contexts and the server registry are process-wide, as under Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Games.Tests
{
    /// <summary>Each test starts from an empty engine, fresh contexts and online mode.</summary>
    public abstract class GameTest : IDisposable
    {
        protected GameTest()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameData.Offline = false;
        }

        public virtual void Dispose()
        {
            PlayerLoop.Reset();
        }
    }
}
