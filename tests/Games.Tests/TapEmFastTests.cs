/*
 * Builds a seeded TapEmFast scene and drives it by stepping frames through Program and PlayerLoop.
 * The tests cover scoring and failing, the plane's orbit and colours, the menus, audio,
 * waiting-room state and marker choice. Each test starts from Play, which binds the scene's Server
 * to the base class's Server before any frame runs. ScoringTap touches the active marker, taps and
 * then leaves it. So a bare Tap straight after it is a miss.
 */
using System;
using System.IO;
using System.Linq;
using TapEmFast;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Games.Tests
{
    public class TapEmFastTests : GameTest
    {
        /// <summary>
        /// Seeding Random with 7 makes marker picks and colours repeat across runs. The 0.6 seconds
        /// of frames let startup finish before a test acts. The default "Running" state starts with
        /// the waiting room hidden.
        /// </summary>
        TapEmFastScene Play(string gameState = "Running")
        {
            UnityEngine.Random.InitState(7);
            var s = TapEmFastExample.Build(gameState);
            Server = s.Server;
            Program.Frames(0.6f);
            return s;
        }

        /// <summary>
        /// The marker is read before touching, because a scoring tap makes another marker the
        /// ActiveTurn. Leaving that marker afterwards ends the contact, so the next tap no longer
        /// counts as a hit.
        /// </summary>
        static void ScoringTap(TapEmFastScene s)
        {
            var marker = s.ActiveTurn;
            s.Touch(marker);
            s.Tap();
            s.Leave(marker);
        }

        [Fact]
        public void TapOnTheMarkerScoresAndAMissEndsTheRoundOnce()
        {
            var s = Play();
            Assert.False(s.WaitingRoom.activeSelf);
            float speed = s.Plane.speed;

            // One scoring tap adds 20 to the speed, shows "1" and records (1, false) as the latest
            // score entry.
            ScoringTap(s);
            Assert.Equal(speed + 20, s.Plane.speed);
            Assert.Equal("1", s.Score.text);
            Assert.True(s.TapSound.isPlaying);
            Assert.Equal((1f, false), s.Scores.Last());

            // A tap with no marker touched plays the fail sound and stops the plane. The fail
            // panel appears only after about a second of frames.
            s.Tap();
            Assert.True(s.FailSound.isPlaying);
            Assert.Equal(0f, s.Plane.speed);
            Assert.False(s.FailPanel.activeSelf);
            Program.Frames(1f);
            Assert.True(s.FailPanel.activeSelf);

            // Once the round has ended, a tap on a marker no longer scores. Scores then holds
            // exactly one (1, true) entry, so the end of the round is recorded once.
            s.Touch(s.ActiveTurn);
            s.Tap();
            Assert.Equal("1", s.Score.text);
            Assert.Equal(new[] { (1f, false), (1f, true) }, s.Scores);
        }

        [Fact]
        public void PlaneOrbitsAtItsSpeedAndTheLooksGetTheirColours()
        {
            var s = Play();
            Color[] outer =
            {
                new Color(0.858f, 0.380f, 0.654f, 1), new Color(0.678f, 0.376f, 0.858f, 1), new Color(0.501f, 0.584f, 0.905f, 1),
                new Color(0.498f, 0.862f, 0.905f, 1), new Color(0.858f, 0.898f, 0.505f, 1),
            };
            // Both colours must come from fixed palettes, whichever one the seeded random picked.
            Assert.Contains(s.Camera.backgroundColor, s.CameraColors);
            Assert.Contains(s.OuterCircle.color, outer);

            float angle = s.PlaneAngle;
            Program.Frames(0.5f);
            // The angle grows by speed times elapsed time, checked to one decimal place. The
            // radius must stay 2 to three decimals.
            Assert.Equal(angle + s.Plane.speed * 0.5f, s.PlaneAngle, 1);
            Assert.Equal(2f, (s.Plane.transform.position - s.Centre.transform.position).magnitude, 3);
        }

        [Fact]
        public void MenusPauseShowPanelsMuteQuitAndOpenTheLink()
        {
            var s = Play();
            s.Press(s.PauseButton, s.Pause.PauseBtn);
            float angle = s.PlaneAngle;
            Program.Frames(1f);
            // While paused, a full second of frames leaves the angle unchanged. Resume must set
            // timeScale back to 1.
            Assert.Equal(angle, s.PlaneAngle, 3);
            Assert.True(s.PauseScreen.activeSelf);
            s.Press(s.ResumeButton, s.Pause.ResumeBtn);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(s.PauseScreen.activeSelf);
            Assert.False(s.Ui.isGameover);

            // The plane is hidden first. This shows that cancelScreen leaves it hidden while
            // cancelMainScreen turns it back on.
            s.Game.plane.SetActive(false);
            s.SoundMenu.buttonCLick();
            Assert.True(s.SoundPanel.activeSelf);
            s.SoundMenu.cancelScreen();
            Assert.False(s.SoundPanel.activeSelf);
            Assert.False(s.Game.plane.activeSelf);
            s.SoundMenu.buttonCLick();
            s.SoundMenu.cancelMainScreen();
            Assert.False(s.SoundPanel.activeSelf);
            Assert.True(s.Game.plane.activeSelf);

            s.MuteToggle.isOn = true;
            Assert.True(AudioListener.pause);
            s.MuteToggle.isOn = false;
            Assert.False(AudioListener.pause);
            s.MuteToggle.isOn = true;
            // The toggle stays on across a scene reload, and switching it off afterwards still
            // unpauses audio.
            SceneManager.LoadScene(TapEmFastScene.Name);
            PlayerLoop.Frame(0.1f);
            Assert.True(s.MuteToggle.isOn);
            s.MuteToggle.isOn = false;
            Assert.False(AudioListener.pause);

            s.Exit.exitgame();
            s.Link.OpenLinks();
            Assert.Equal(1, Application.quitCount);
            Assert.Equal(s.Link.URL, Application.lastOpenedURL);
        }

        [Fact]
        public void AudioManagerPlaysAndPausesWithVarianceWarnsOnUnknownNamesAndStaysSingle()
        {
            var s = Play();
            var theme = s.Sounds.sounds.Single(x => x.name == "Theme");
            s.Sounds.Play("Theme");
            Assert.True(theme.source.isPlaying);
            // Play varies volume and pitch within 5% either way, around 0.75 and 1.
            Assert.InRange(theme.source.volume, 0.75f * 0.95f, 0.75f * 1.05f);
            Assert.InRange(theme.source.pitch, 0.95f, 1.05f);
            s.Sounds.Pause("Theme");
            Assert.True(theme.source.isPaused);

            var output = new StringWriter();
            var console = Console.Out;
            // Console output is captured to read the warning. It is restored in finally so a throw
            // cannot leave later output redirected.
            Console.SetOut(output);
            try { s.Sounds.Play("Drums"); }
            finally { Console.SetOut(console); }
            Assert.Contains("Sound: Drums not found!", output.ToString());

            var first = s.Sounds;
            // After the reload, s.Sounds tests false through Unity's destroyed-object check, but
            // AudioManager.instance is still the first manager.
            SceneManager.LoadScene(TapEmFastScene.Name);
            PlayerLoop.Frame(0.1f);
            Assert.False(s.Sounds);
            Assert.Same(first, AudioManager.instance);
        }

        [Fact]
        public void WhileTheRoomIsNotRunningTheWaitingRoomStaysAndTapsDoNothing()
        {
            // In the "Waiting" state, taps and touches must leave the score, the panels and the
            // Scores list untouched.
            var s = Play("Waiting");
            ScoringTap(s);
            s.Tap();
            Assert.True(s.WaitingRoom.activeSelf);
            Assert.Equal("0", s.Score.text);
            Assert.False(s.FailPanel.activeSelf);
            Assert.Empty(s.Scores);

            // Switching the room variable to Running hides the waiting room within one frame.
            // Sending Running again must neither reset the score nor show the room.
            s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
            PlayerLoop.Frame(0.1f);
            Assert.False(s.WaitingRoom.activeSelf);
            ScoringTap(s);
            Assert.Equal("1", s.Score.text);
            s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
            PlayerLoop.Frame(0.1f);
            Assert.Equal((true, false, "1"), (s.Ui.isGameRunning, s.WaitingRoom.activeSelf, s.Score.text));
        }

        /// <summary>
        /// Only the "Turn" and "box" tags score. Any other tag makes the tap a miss that ends the
        /// game.
        /// </summary>
        [Theory]
        [InlineData("Turn", true)]
        [InlineData("box", true)]
        [InlineData("Untagged", false)]
        public void ATapScoresOnlyWhileTouchingATurnOrBox(string tag, bool scores)
        {
            var s = Play();
            s.ActiveTurn.tag = tag;
            s.Touch(s.ActiveTurn);
            s.Tap();
            Assert.Equal(scores ? "1" : "0", s.Score.text);
            Assert.Equal(!scores, s.Ui.isGameover);
        }

        [Fact]
        public void SuccessiveScoringTapsNeverPickTheSameMarker()
        {
            var s = Play();
            ScoringTap(s);
            // Each of the 20 further scoring taps must pick a marker other than the previous one
            // and keep exactly one marker active. Together with the first tap, that gives 21.
            for (int i = 0; i < 20; i++)
            {
                var before = s.ActiveTurn;
                ScoringTap(s);
                Assert.NotSame(before, s.ActiveTurn);
                Assert.Single(s.Turns, t => t.activeSelf);
            }
            Assert.Equal("21", s.Score.text);
        }
    }
}
