using System;
using Sfs2X.Server;
using UnityEngine;
using Xunit;

// The engine stand-in, the contexts and the server registry are process-wide, as under Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Games.Tests
{
    /// <summary>Each test starts from an empty engine, fresh contexts and online mode.</summary>
    public abstract class GameTest : IDisposable
    {
        /// <summary>The server stand-in a test started, stopped when it ends.</summary>
        protected GameServer Server;

        protected GameTest()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameData.Offline = false;
        }

        public virtual void Dispose()
        {
            Server?.Stop();
            PlayerLoop.Reset();
        }
    }
}
