/*
 * Drives the colour-cube example scene through clicks, collisions and trigger contacts. It checks
 * the click counter stored in PlayerPrefs, each box's colour and trigger state, the sounds, the
 * game-over flag and the recorded scores. Play builds the scene, hands its server to GameTest for
 * teardown and runs 0.6 s of frames before any test acts.
 */
using UnityEngine;
using Xunit;

namespace Games.Tests
{
    public class ColorCubeTests : GameTest
    {
        ColorCubeScene Play()
        {
            var s = ColorCubeExample.Build();
            Server = s.Server;
            Program.Frames(0.6f);
            return s;
        }

        [Fact]
        public void ClicksCountAndToggleBoxesUntilGameOver()
        {
            var s = Play();
            var box = s.Boxes[0];
            s.Click(box);
            Assert.Equal(1, PlayerPrefs.GetInt("colorChange"));
            Assert.True(s.ChangeSound.isPlaying);
            Assert.Equal(ColorCubeScene.Ghost, ColorCubeScene.ColorOf(box));
            Assert.True(ColorCubeScene.IsTrigger(box));

            // A second click toggles the box back: the counter still rises, and the box returns to
            // the reference colour with a solid collider.
            s.Click(box);
            Assert.Equal(2, PlayerPrefs.GetInt("colorChange"));
            Assert.Equal(ColorCubeScene.Reference, ColorCubeScene.ColorOf(box));
            Assert.False(ColorCubeScene.IsTrigger(box));

            var collider = box.GetComponent<BoxCollider>();
            // A solid collision ends the round, and after that clicks are ignored: the counter
            // stays at 2 and the collider stays solid. Stopping the sound first is what lets the
            // last assertion show that no new sound started.
            ColorCubeScene.Collide(s.Boxes[2], s.SolidWall);
            s.ChangeSound.Stop();
            s.Click(box);
            Assert.Equal(2, PlayerPrefs.GetInt("colorChange"));
            Assert.False(collider.isTrigger);
            Assert.False(s.ChangeSound.isPlaying);
        }

        [Fact]
        public void ASolidContactEndsTheRoundOnceAndRemovesTheCube()
        {
            var s = Play();
            s.Click(s.Boxes[1]);
            s.Click(s.Boxes[0]);
            ColorCubeScene.Collide(s.Boxes[2], s.SolidWall);
            ColorCubeScene.Trigger(s.Boxes[1], s.Block);
            Assert.True(s.ExplosionSound.isPlaying);
            Assert.True(s.Menu.isGameover);
            Assert.True(s.Explosion.activeInHierarchy);
            Assert.Null(s.Explosion.transform.parent);
            Assert.Null(s.Camera.transform.parent);

            // Removal is deferred, so the cube and wall are checked only after 0.2 s of frames.
            // Assert.False on a UnityEngine.Object passes once the object is destroyed, and a
            // single score entry shows the round was scored only once.
            Program.Frames(0.2f);
            Assert.False(s.Cube);
            Assert.False(s.SolidWall);
            Assert.True(s.Explosion.activeInHierarchy);
            Assert.Equal(new[] { (2f, true) }, s.Scores);
        }

        /// <summary>
        /// Each row changes one condition from the ending case: the box left solid, the other
        /// collider not a trigger, or the other object named success. Only the first row ends the
        /// round.
        /// </summary>
        [Theory]
        [InlineData(true, true, "Block", true)]
        [InlineData(true, true, "success", false)]
        [InlineData(false, true, "Block", false)]
        [InlineData(true, false, "Block", false)]
        public void ATriggerContactEndsTheRoundOnlyBetweenTwoTriggerBoxesNotSuccess(bool ghost, bool otherTrigger, string otherName, bool ends)
        {
            var s = Play();
            var box = s.Boxes[0];
            if (ghost) s.Click(box);
            // Renaming the block lets the same object stand in as a success target, so no second
            // scene is needed.
            s.Block.name = otherName;
            s.Block.GetComponent<BoxCollider>().isTrigger = otherTrigger;
            ColorCubeScene.Trigger(box, s.Block);
            Program.Frames(0.2f);
            Assert.Equal(ends, s.Menu.isGameover);
            Assert.Equal(ends, !s.Cube);
            Assert.Equal(ends, !s.Wall1);
            Assert.Equal(ends ? 1 : 0, s.Scores.Count);
        }

        [Fact]
        public void AfterGameOverAnyTriggerContactRemovesTheOthersParentWithoutASecondScore()
        {
            var s = Play();
            // Stopping the explosion sound after game over shows that the later trigger contact
            // plays it again. That contact removes the success object's parent (Wall1) but not
            // Wall2, and adds no second score.
            ColorCubeScene.Collide(s.Boxes[0], s.SolidWall);
            s.ExplosionSound.Stop();
            ColorCubeScene.Trigger(s.Boxes[1], s.Success);
            Assert.True(s.ExplosionSound.isPlaying);
            Program.Frames(0.2f);
            Assert.False(s.Wall1);
            Assert.True(s.Wall2);
            Assert.Single(s.Scores);
        }
    }
}
