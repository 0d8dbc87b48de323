/*
 * Checks BubbleShooter scenes built by BubbleShooterExample. The tests cover the map camera's
 * orthographic size across screen sizes, the game camera narrowing only from aspect two, and the
 * round timer counting down and ending the round. They also check that GameComplete reports once
 * and which tutorial tip each level shows. Each game test builds the "game" scene, sets the level
 * before any frame runs, then runs half a second of frames so start-up has happened before it
 * asserts. A round end is detected by counting ScoreGameOver extension requests the test server
 * received.
 */
using System.Linq;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;
using GameState = BubbleShooter.GameState;

namespace Games.Tests
{
    public class BubbleShooterTests : GameTest
    {
        /// <summary>
        /// Level 20 is used when a test does not care which level it plays.
        /// </summary>
        BubbleShooterScene Game(int level = 20)
        {
            var s = BubbleShooterExample.Build("game");
            Server = s.server;
            s.main.currentLevel = level;
            Program.Frames(0.5f);
            return s;
        }

        /// <summary>
        /// A count of exactly one here proves the round end was reported once and not repeated on
        /// later frames.
        /// </summary>
        ExtensionRequest[] GameOvers() =>
            Server.Received.OfType<ExtensionRequest>().Where(r => r.ExtCmd == "ScoreGameOver").ToArray();

        /// <summary>
        /// Expected sizes do not rise steadily with height: 2280 gives 16 but 2376 gives 15. Each
        /// row therefore pins one case rather than a formula.
        /// </summary>
        [Theory]
        [InlineData(1080, 1920, 13.6f)]
        [InlineData(768, 1024, 10.16f)]
        [InlineData(1080, 2400, BubbleShooterExample.MapCameraSize)]
        [InlineData(1200, 1920, 12.23f)]
        [InlineData(720, 1080, 11.46f)]
        [InlineData(1080, 2160, 15f)]
        [InlineData(1080, 2376, 15f)]
        [InlineData(1080, 2280, 16f)]
        [InlineData(1080, 2340, 16.45f)]
        public void MapCameraSizeFollowsAspect(int width, int height, float size)
        {
            Screen.width = width;
            Screen.height = height;
            var s = BubbleShooterExample.Build("map");
            Assert.Equal(size, s.camera.orthographicSize);
            Assert.Equal(60, Application.targetFrameRate);
        }

        /// <summary>
        /// 1080 by 2160 is exactly aspect two and narrows to 8.5, while 2150 is just under two and
        /// keeps GameCameraSize.
        /// </summary>
        [Theory]
        [InlineData(1080, 2160, 8.5f)]
        [InlineData(1080, 2150, BubbleShooterExample.GameCameraSize)]
        public void OtherScenesNarrowCameraOnlyFromAspectTwo(int width, int height, float size)
        {
            Screen.width = width;
            Screen.height = height;
            var s = Game();
            Assert.Equal(size, s.camera.orthographicSize);
            Assert.Equal(60, Application.targetFrameRate);
        }

        [Fact]
        public void TimerCountsDownThenEndsRoundOnce()
        {
            var s = Game();
            // Set directly so the game-over message can be checked to carry this exact score as a
            // float.
            s.menu.score = 4200;
            s.timer.StartTimer();
            Program.Frames(1, 1f);
            // The timer starts at two minutes, so one elapsed second shows 1:59.
            Assert.Equal("1:59", s.timerText.text);

            // 125 more seconds runs far past the 119 left, so the single message also proves
            // nothing is re-sent while the timer sits at zero.
            Program.Frames(125, 1f);
            Assert.Equal(0, s.timer.finalTime);
            Assert.True(s.loadingPanel.activeSelf);
            var message = Assert.Single(GameOvers()).Parameters;
            Assert.Equal(4200f, message.GetFloat("score"));
            Assert.True(message.GetBool("isGameOver"));
        }

        [Fact]
        public void RoundEndsOnTheTickThatShowsZero()
        {
            var s = Game();
            // With one second left, the game over must go out on the same tick that first shows
            // 0:00, not a tick later.
            s.timer.finalTime = 1;
            s.timer.StartTimer();
            Program.Frames(1.5f);
            Assert.Equal("0:00", s.timerText.text);
            Assert.Single(GameOvers());
        }

        [Fact]
        public void GameCompleteSendsTheScoreOnlyOnce()
        {
            var s = Game();
            // Two calls in the same frame and a third after frames have run cover both kinds of
            // repeat.
            s.menu.GameComplete();
            s.menu.GameComplete();
            Program.Frames(0.5f);
            s.menu.GameComplete();
            Program.Frames(0.5f);
            Assert.Single(GameOvers());
        }

        /// <summary>
        /// Tips grow more slowly than levels past 8: levels 11, 15, 17, 26 and 41 give tips 9 to
        /// 13.
        /// </summary>
        [Theory]
        [InlineData(1, 1)]
        [InlineData(8, 8)]
        [InlineData(11, 9)]
        [InlineData(15, 10)]
        [InlineData(17, 11)]
        [InlineData(26, 12)]
        [InlineData(41, 13)]
        public void TutorialShowsTheLevelsTip(int level, int tip)
        {
            var s = Game(level);
            Assert.True(s.tutorial.gameObject.activeSelf);
            Assert.Equal("Tip " + tip, s.tutorial.label.text);
            Assert.Equal("tip" + tip, s.tutorial.picture.sprite.name);
            // While a tip is shown the game waits instead of playing.
            Assert.Equal(GameState.Waiting, s.gameEvent.GameStatus);
        }

        [Fact]
        public void LevelsWithoutTipStartPlaying()
        {
            // Level 9 has no tip, so play starts at once.
            var s = Game(9);
            Assert.False(s.tutorial.gameObject.activeSelf);
            Assert.Equal(GameState.Playing, s.gameEvent.GameStatus);
        }
    }
}
