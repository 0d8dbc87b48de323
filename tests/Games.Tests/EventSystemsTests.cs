/*
 * Exercises the generated event, cleanup and index code of the Ludo, score-games and network
 * contexts. One Recorder implements every listener interface used here and appends one string per
 * callback, so each test compares the exact order and text of the calls. Run executes and then
 * cleans up a Feature, the way one frame does. Each test gets fresh contexts, since GameTest
 * replaces the shared instance in its constructor.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Xunit;

namespace Games.Tests
{
    public class EventSystemsTests : GameTest
    {
        /// <summary>
        /// The two OnAnyResetGame overloads are told apart by entity type, so Ludo and score-games
        /// resets record different strings.
        /// </summary>
        sealed class Recorder : ILudoPlayerNameListener, ILudoAnyResetGameListener,
            IScoreGamesAnyGameStateListener, IScoreGamesAnyResetGameListener, IAnySFSObjectVarListener
        {
            public readonly List<string> Calls = new List<string>();
            public void OnPlayerName(LudoEntity entity, string value) => Calls.Add("name " + value);
            public void OnAnyResetGame(LudoEntity entity) => Calls.Add("ludo reset");
            public void OnAnyGameState(ScoreGamesEntity entity, string value) => Calls.Add("state " + value);
            public void OnAnyResetGame(ScoreGamesEntity entity) => Calls.Add("score reset");
            /// <summary>
            /// Reading key "k" from the payload shows that the SFS object arrived at the listener
            /// with its contents.
            /// </summary>
            public void OnAnySFSObjectVar(NetworkEntity entity, string name, ISFSObject value) =>
                Calls.Add("sfs " + name + " " + value.GetUtfString("k"));
        }

        readonly Contexts contexts = Contexts.sharedInstance;
        readonly Recorder recorder = new Recorder();

        /// <summary>
        /// Execute delivers the collected changes to listeners before Cleanup runs.
        /// </summary>
        static void Run(Feature systems)
        {
            systems.Execute();
            systems.Cleanup();
        }

        [Fact]
        public void PerEntityEventReachesOnlyTheListenerOnTheChangedEntity()
        {
            var systems = new LudoEventSystems(contexts);
            var player = contexts.ludo.CreateEntity();
            player.AddLudoPlayerNameListener(recorder);
            var other = contexts.ludo.CreateEntity();

            // Both entities get a name, but only player carries the listener, so the other name
            // must not be recorded. The replace after the first run shows that a later change is
            // delivered again.
            player.AddPlayerName("Ann");
            other.AddPlayerName("Bob");
            Run(systems);
            player.ReplacePlayerName("Cleo");
            Run(systems);

            Assert.Equal(new[] { "name Ann", "name Cleo" }, recorder.Calls);
        }

        [Fact]
        public void AnyEventReachesListenersOnOtherEntities()
        {
            var scoreSystems = new ScoreGamesEventSystems(contexts);
            var networkSystems = new NetworkEventSystems(contexts);
            contexts.scoreGames.CreateEntity().AddScoreGamesAnyGameStateListener(recorder);
            contexts.network.CreateEntity().AddAnySFSObjectVarListener(recorder);
            var data = SFSObject.NewInstance();
            data.PutUtfString("k", "v");

            // Neither changed entity holds a listener: Any events reach listeners on other
            // entities of the same context.
            contexts.scoreGames.CreateEntity().AddGameState("Playing");
            contexts.network.CreateEntity().AddSFSObjectVar("room", data);
            Run(scoreSystems);
            Run(networkSystems);

            Assert.Equal(new[] { "state Playing", "sfs room v" }, recorder.Calls);
        }

        [Theory]
        [InlineData(false, new[] { "ludo reset", "score reset" })]
        [InlineData(true, new string[0])]
        public void FlagEventReachesListenersOnlyIfStillSetWhenSystemsRun(bool clearFirst, string[] expected)
        {
            var ludoSystems = new LudoEventSystems(contexts);
            var scoreSystems = new ScoreGamesEventSystems(contexts);
            contexts.ludo.CreateEntity().AddLudoAnyResetGameListener(recorder);
            contexts.scoreGames.CreateEntity().AddScoreGamesAnyResetGameListener(recorder);
            var ludo = contexts.ludo.CreateEntity();
            var score = contexts.scoreGames.CreateEntity();

            // Setting the flag and clearing it again before the systems run leaves nothing to
            // deliver, so the second row expects no calls.
            ludo.isResetGame = true;
            score.isResetGame = true;
            if (clearFirst)
            {
                ludo.isResetGame = false;
                score.isResetGame = false;
            }
            Run(ludoSystems);
            Run(scoreSystems);

            Assert.Equal(expected, recorder.Calls);
        }

        [Fact]
        public void DestroyCleanupRemovesOnlyFlaggedEntities()
        {
            var cleanup = new DestroyEntitySystem(contexts);
            var ludoKept = contexts.ludo.CreateEntity();
            // One cleanup call removes flagged entities in all three contexts, while the unflagged
            // Ludo entity survives.
            contexts.ludo.CreateEntity().isDestroy = true;
            contexts.network.CreateEntity().isDestroy = true;
            contexts.scoreGames.CreateEntity().isDestroy = true;

            cleanup.Cleanup();

            Assert.Equal(new[] { ludoKept }, contexts.ludo.GetEntities());
            Assert.Equal(0, contexts.network.count);
            Assert.Equal(0, contexts.scoreGames.count);
        }

        [Fact]
        public void GetEntityWithPlayerIdFindsPlayerByIdOrNull()
        {
            var ann = contexts.ludo.CreateEntity();
            ann.AddPlayerId("p1");
            contexts.ludo.CreateEntity().AddPlayerId("p2");

            // The index lookup returns null for an unknown id, and destroying the entity drops it
            // from the index.
            Assert.Same(ann, contexts.ludo.GetEntityWithPlayerId("p1"));
            Assert.Null(contexts.ludo.GetEntityWithPlayerId("nobody"));
            ann.Destroy();
            Assert.Null(contexts.ludo.GetEntityWithPlayerId("p1"));
        }
    }
}
