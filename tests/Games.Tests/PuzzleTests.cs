/*
 * Checks the puzzle game's static settings, which are stored in PlayerPrefs and announced through
 * static events, along with its score panels and its collection extension methods. Each event test
 * subscribes in try and unsubscribes in finally, so a failed assertion does not leave a listener
 * on the static event for later tests. The tests expect defaults of sound on and a zero game count
 * at the start.
 */
using System;
using System.Collections.Generic;
using puzzle;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
    public class PuzzleTests : GameTest
    {
        [Fact]
        public void SoundSettingStoredAndRaisedOnChangeOnly()
        {
            var raised = new List<bool>();
            Action<bool> listen = raised.Add;
            AudioManager.SoundStateChanged += listen;
            try
            {
                Assert.True(AudioManager.IsSoundEnable);
                // Setting false twice raises the event once, since only a change is announced. The
                // stored int is 0 for false; −1 is only the fallback for a missing key.
                AudioManager.IsSoundEnable = false;
                AudioManager.IsSoundEnable = false;
                Assert.Equal(0, PlayerPrefs.GetInt("IsSoundEnable", -1));
                Assert.False(AudioManager.IsSoundEnable);
                Assert.Equal(new[] { false }, raised);
            }
            finally { AudioManager.SoundStateChanged -= listen; }
        }

        [Fact]
        public void BestScoreOnlyRisesAndGameCountIsKept()
        {
            var raised = new List<int>();
            Action<int> listen = raised.Add;
            GameManager.TopScoreChanged += listen;
            try
            {
                // 80 is below the stored best and is ignored. Setting 120 again is no change, so
                // only the first raise is seen.
                GameManager.BEST_SCORE = 120;
                GameManager.BEST_SCORE = 80;
                GameManager.BEST_SCORE = 120;
                Assert.Equal(120, PlayerPrefs.GetInt("BEST_SCORE"));
                Assert.Equal(new[] { 120 }, raised);
            }
            finally { GameManager.TopScoreChanged -= listen; }

            Assert.Equal(0, GameManager.TOTAL_GAME_COUNT);
            // Each increment is written straight through to PlayerPrefs.
            GameManager.TOTAL_GAME_COUNT++;
            GameManager.TOTAL_GAME_COUNT++;
            Assert.Equal(2, PlayerPrefs.GetInt("TOTAL_GAME_COUNT"));
        }

        [Fact]
        public void PanelsShowScoreBestAndMore()
        {
            var s = PuzzleExample.Build();
            // The panels pick up score and best on the next frame, not when the value is assigned.
            GameManager.BEST_SCORE = 150;
            s.levelManager.Score = 40;
            PlayerLoop.Frame(0.1f);
            Assert.Equal(("40", "150"), (s.gamePlayScore.text, s.gamePlayBest.text));
            s.levelManager.Score = 60;
            PlayerLoop.Frame(0.1f);
            Assert.Equal("60", s.gamePlayScore.text);

            Assert.False(s.more.gameObject.activeSelf);
            s.gamePlay.OnClickMore();
            Assert.True(s.more.gameObject.activeSelf);

            // When shown, the game-over panel displays the best score and the last score.
            s.gameOver.Show();
            Assert.True(s.gameOver.gameObject.activeSelf);
            Assert.Equal(("150", "60"), (s.gameOverBest.text, s.gameOverScore.text));
        }

        [Fact]
        public void Extensions()
        {
            Assert.Equal(new Color(1, 0, 0, 0.25f), new Color(1, 0, 0).WithAlpha(0.25f));
            Assert.Equal(5, Layer.UI.GetMask());
            Assert.Equal(-1, ((Layer)8).GetMask());
            Assert.Equal("only", new[] { "only" }.GetRandom());

            var seen = new List<string>();
            var items = new[] { "a", "b" };
            items.ForEach(x => seen.Add(x));
            items.ForEach((i, x) => seen.Add(i + x));
            // Null callbacks are skipped without throwing, and the indexed overload passes the
            // position before the item.
            items.ForEach((Action<string>)null);
            items.ForEach((Action<int, string>)null);
            Assert.Equal(new[] { "a", "b", "0a", "1b" }, seen);

            // This Contains checks that every item occurs in the source, in any order and ignoring
            // counts. HasSameElementsSameNumber also compares how often each element occurs.
            Assert.True(new[] { 1, 2, 3 }.Contains(new[] { 3, 1 }));
            Assert.True(new[] { 1, 1, 2 }.HasSameElementsSameNumber(new[] { 1, 2, 1 }));
            Assert.False(new[] { 1, 1 }.HasSameElementsSameNumber(new[] { 1 }));
        }

        [Fact]
        public void GetRandomCanPickEveryElement()
        {
            var seen = new HashSet<int>();
            // The chance that one of three values is never drawn in 300 tries is below
            // 3·(2/3)^300. Drawing from an empty array throws.
            for (int i = 0; i < 300; i++) seen.Add(new[] { 1, 2, 3 }.GetRandom());
            Assert.Equal(3, seen.Count);
            Assert.ThrowsAny<Exception>(() => new int[0].GetRandom());
        }

        /// <summary>
        /// A repeated item needs only one match, so [1] contains [1, 1], and an empty list is
        /// contained.
        /// </summary>
        [Theory]
        [InlineData(new[] { 1, 2, 3 }, new[] { 4 }, false)]
        [InlineData(new[] { 1 }, new[] { 1, 1 }, true)]
        [InlineData(new[] { 1 }, new int[0], true)]
        public void ContainsAllItems(int[] source, int[] items, bool expected) =>
            Assert.Equal(expected, source.Contains(items));

        /// <summary>
        /// Counts must match, so [1] against [1, 1] fails, and two empty arrays count as the same.
        /// </summary>
        [Theory]
        [InlineData(new[] { 1 }, new[] { 1, 1 }, false)]
        [InlineData(new int[0], new int[0], true)]
        public void SameElementsSameNumber(int[] source, int[] items, bool expected) =>
            Assert.Equal(expected, source.HasSameElementsSameNumber(items));
    }
}
