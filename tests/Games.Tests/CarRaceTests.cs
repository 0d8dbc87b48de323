/*
 * Drives car_race scenes built by CarRaceExample through the player loop. The tests cover the race
 * starting when the room's gameState is Running, tilt steering and track scroll, and spawning.
 * They also cover coins and power-ups, difficulty, ending a round by crash or timer, the shop,
 * sound and volume settings, pause and menus. The remaining tests check leaving the room, the
 * no-internet panel and the destroyer. Collisions are staged with Hit between a car part and an
 * object taken from the road by tag, and one or more frames are then run so deferred effects
 * settle. Score messages the server receives are read back through Scores as (score, isGameOver)
 * pairs.
 */
using System;
using System.Linq;
using car_race;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
    public class CarRaceTests : GameTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this clears CoinsScript's static
        /// counters, which would otherwise carry coins from one test into the next.
        /// </summary>
        public CarRaceTests()
        {
            CoinsScript.Coins = 0;
            CoinsScript.AllCoins = 0;
        }

        CarRaceScene Load(string gameState = "Running")
        {
            // A fixed seed makes the spawners' random choices repeat, which the spawn counts and
            // positions asserted below depend on.
            UnityEngine.Random.InitState(7);
            var s = CarRaceExample.Build(gameState);
            Server = s.Server;
            // 0.6 seconds passes the half second after which a Running room starts the race, as
            // the first test shows.
            Program.Frames(0.6f);
            return s;
        }

        CarRaceScene Race()
        {
            var s = Load();
            s.Ui.StartGame();
            PlayerLoop.Frame(0.1f);
            return s;
        }

        /// <summary>
        /// Each pick hits the player with a road object of that tag, then runs a 0.1 second frame
        /// so its effects and messages settle before the next pick.
        /// </summary>
        static void Pick(CarRaceScene s, string tag, int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                s.Hit(s.Player, s.OnRoad(tag));
                PlayerLoop.Frame(0.1f);
            }
        }

        /// <summary>
        /// 3.1 seconds is just past the three seconds after a crash at which the game-over canvas
        /// opens, so its panels can be used afterwards.
        /// </summary>
        static void Crash(CarRaceScene s)
        {
            s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
            Program.Frames(3.1f);
        }

        static float Distance(GameObject a, GameObject b) => Vector3.Distance(a.transform.position, b.transform.position);

        [Fact]
        public void RaceAndRoundTimerStartHalfASecondInWhenTheRoomRuns()
        {
            var s = CarRaceExample.Build();
            Server = s.Server;
            Program.Frames(0.5f);
            Assert.True(s.WaitingRoom.activeSelf);
            Assert.True(s.MainMenu.activeSelf);
            Assert.False(s.GamePlayUI.activeSelf);

            // The switch happens in this frame, between 0.5 and 0.6 seconds, and the timer starts
            // at 2:00.
            PlayerLoop.Frame(0.1f);
            Assert.True(s.GamePlayUI.activeSelf);
            Assert.False(s.MainMenu.activeSelf);
            Assert.False(s.WaitingRoom.activeSelf);
            Assert.Equal("2:00", s.TimerText.text);
            Program.Frames(1);
            Assert.Equal("1:59", s.TimerText.text);
        }

        [Fact]
        public void RoomTurningRunningLaterStartsTheRaceOnceInTheLoadedSceneOnly()
        {
            // In a Waiting room, play only opens the waiting room, and the timer has never been
            // written, so its text stays null.
            var s = Load("Waiting");
            var replaced = s.Menu;
            s.Ui.play();
            Program.Frames(1);
            Assert.True(s.WaitingRoom.activeSelf);
            Assert.Null(s.TimerText.text);

            // The room variable alone starts the race. replaced is the Menu from before play
            // reloaded the scene, and it must not react.
            s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
            PlayerLoop.Frame(0.1f);
            Assert.True(s.GamePlayUI.activeSelf);
            Assert.False(s.WaitingRoom.activeSelf);
            Assert.False(replaced.isGameRunning);
            Program.Frames(1);
            Assert.Equal("1:59", s.TimerText.text);
            // A repeated Running update must not restart the round: the timer goes on to 1:58
            // instead of returning to 2:00.
            s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
            Program.Frames(1);
            Assert.Equal("1:58", s.TimerText.text);
        }

        [Fact]
        public void CarFollowsTheTiltTheTrackScrollsSpawnersSpawnAndTheScoreShows()
        {
            var s = Load();
            s.Ui.StartGame();
            Assert.False(s.StartPanel.activeSelf);
            // Full right tilt brings x to 1.25 after a quarter second, yet the next full second
            // only reaches 1.4. Full left tilt for one second then reaches -1.7.
            Input.acceleration = new Vector3(1, 0, 0);
            Program.Frames(0.25f, 0.125f);
            Assert.Equal(1.25f, s.Player.transform.position.x, 3);
            Program.Frames(1, 0.125f);
            Assert.Equal(1.4f, s.Player.transform.position.x, 3);
            Input.acceleration = new Vector3(-1, 0, 0);
            // Offset is the track's scroll position; one second of driving adds 1.5 to it.
            float offset = s.Offset;
            Program.Frames(1, 0.125f);
            Assert.Equal(-1.7f, s.Player.transform.position.x, 3);
            Assert.Equal(offset + 1.5f, s.Offset, 3);

            // With tilt cleared and seed 7, the next 7.75 seconds leave 5 enemy cars, 10 coins,
            // two power-ups of any kind and 20 roadside objects on the road.
            Input.acceleration = default;
            Program.Frames(7.75f, 0.125f);
            Assert.Equal(5, s.OnRoadCount("Enemy Car"));
            Assert.Equal(10, s.OnRoadCount("coin"));
            Assert.Equal(2, s.OnRoadCount("shield") + s.OnRoadCount("Magnet") + s.OnRoadCount("Double"));
            Assert.Equal(20, s.OnRoadCount("objectDestroy"));
            // The shown score is padded to eight digits; after 1.125 more seconds it reads 12.
            Program.Frames(1.125f, 0.125f);
            Assert.Equal("00000012", s.ScoreText.text);
        }

        [Fact]
        public void CoinCountsScoresAndSendsARunningScore()
        {
            var s = Race();
            float score = s.Score.scoreLevel;
            // The coin adds 10 to scoreLevel within Hit itself, but the running score message goes
            // out only after the next frame. That message sends the coin count, 1, with isGameOver
            // false.
            s.Hit(s.Player, s.OnRoad("coin"));
            Assert.Equal(1, CoinsScript.Coins);
            Assert.Equal(score + 10, s.Score.scoreLevel);
            Assert.True(s.CoinSound.isPlaying);
            PlayerLoop.Frame(0.1f);
            Assert.Equal((1f, false), s.Scores.Single());
        }

        [Theory]
        [InlineData("shield")]
        [InlineData("Magnet")]
        [InlineData("Double")]
        public void PowerUpRunsTenSecondsWhileItsBarDrainsThenRefills(string tag)
        {
            var s = Race();
            // Flag, bar fill and bar time are chosen per tag so one body covers all three
            // power-ups.
            Func<bool> on = tag == "shield" ? () => s.Car.shieldPowerUp : tag == "Magnet" ? () => s.Car.magnetPowerUp : () => s.Car.doubleCoins;
            Image fill = tag == "shield" ? s.ShieldFill : tag == "Magnet" ? s.MagnetFill : s.DoubleFill;
            Func<float> left = tag == "shield" ? () => s.ShieldBar.time : tag == "Magnet" ? () => s.MagnetBar.time : () => s.DoubleBar.time;
            s.Hit(s.Player, s.OnRoad(tag));
            Assert.True(s.PowerSound.isPlaying);
            // Halfway through the ten seconds the bar is half drained. At 10.2 seconds the
            // power-up is off and its bar time is back at 10, ready for the next pick.
            Program.Frames(5);
            Assert.True(on());
            Assert.Equal(0.5f, fill.fillAmount, 1);
            Program.Frames(5.2f);
            Assert.False(on());
            Assert.Equal(10f, left());
        }

        [Fact]
        public void DoubleCoinsAddTwoPerCoinAndHoldDifficultyTwoForTheirDuration()
        {
            var s = Race();
            // With Double active, one coin counts as two, making Coins 2. Once its ten seconds
            // end, coinsdouble is 1 again and the next coin gives 3, the values the two score
            // messages carry.
            Pick(s, "Double");
            Assert.Equal(2, s.Score.difficultyLevel);
            Assert.True(s.DoubleIcon.activeSelf);
            Pick(s, "coin");
            Assert.Equal(2, CoinsScript.Coins);
            Program.Frames(10);
            Assert.Equal(1, s.Car.coinsdouble);
            Assert.False(s.DoubleIcon.activeSelf);
            Pick(s, "coin");
            Assert.Equal(3, CoinsScript.Coins);
            Assert.Equal(new[] { 2f, 3f }, s.Scores.Select(m => m.score));
        }

        /// <summary>
        /// Each coin adds 10 to scoreLevel. Each level lowers delayTimer by 0.1 from 2.1 and sets
        /// carSpeed to level plus 4, so level 2 gives 1.9 and 6 and level 3 gives 1.8 and 7.
        /// </summary>
        [Fact]
        public void LevelUpAtDoublingThresholdsRaisesDifficultyShortensTheDelayAndSpeedsTheCar()
        {
            var s = Race();
            Pick(s, "coin");
            Assert.Equal(2, s.Score.difficultyLevel);
            Assert.Equal(1.9f, s.Cars.delayTimer, 3);
            Assert.Equal(6f, s.Car.carSpeed);
            Pick(s, "coin");
            Assert.Equal(3, s.Score.difficultyLevel);
            Assert.Equal(1.8f, s.Cars.delayTimer, 3);
            Assert.Equal(7f, s.Car.carSpeed);
            Pick(s, "coin");
            Assert.Equal(3, s.Score.difficultyLevel);
            Pick(s, "coin");
            Assert.Equal(4, s.Score.difficultyLevel);
        }

        [Fact]
        public void DifficultyStopsAtTen()
        {
            var s = Race();
            // Even a huge score stops at level 10, which by the same steps gives a delay of 1.1
            // and speed 14.
            s.Score.scoreLevel = 100000;
            Program.Frames(2);
            Assert.Equal(10, s.Score.difficultyLevel);
            Assert.Equal(1.1f, s.Cars.delayTimer, 3);
            Assert.Equal(14f, s.Car.carSpeed);
        }

        [Fact]
        public void EnemyCarCrashEndsTheRoundOnceBanksTheCoinsAndOpensGameOverThreeSecondsLater()
        {
            // Seven banked coins plus this round's one make 8 after the crash, while the final
            // coin text shows only this round's 1.
            PlayerPrefs.SetInt("coin", 7);
            var s = Race();
            Pick(s, "coin");
            float speed = s.Track.speed;
            s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
            Assert.True(s.CrashSound.isPlaying);
            Assert.False(s.Engine2.isPlaying);
            Assert.False(s.CarBody.GetComponent<BoxCollider2D>().enabled);
            Assert.True(s.Ui.gameOver);
            Assert.True(s.LoadingPanel.activeSelf);
            Assert.Equal(8, PlayerPrefs.GetInt("coin"));
            Assert.Equal("1", s.FinalCoins.text);
            Assert.Equal(((int)s.Score.scoreLevel).ToString(), s.FinalScore.text);

            // A second crash and a GameComplete call after the first must send nothing more and
            // must not move the timer.
            string timer = s.TimerText.text;
            s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
            s.Menu.GameComplete();
            // Until three seconds after the crash the game-over canvas stays shut, and the track
            // has slowed but not stopped.
            Program.Frames(2.9f);
            Assert.False(s.GameOverCanvas.enabled);
            Assert.True(s.Track.speed < speed && s.Track.speed > 0);
            Program.Frames(0.2f);
            Assert.True(s.GameOverCanvas.enabled);
            Assert.Equal(timer, s.TimerText.text);
            Assert.Equal(new[] { (1f, false), (1f, true) }, s.Scores);
            // Seventeen more seconds bring the track to a standstill.
            Program.Frames(17);
            Assert.Equal(0f, s.Track.speed);

            // A reloaded scene plays a second round that again reports (1, false) then (1, true).
            // It shows 1 final coin and banks one more coin, making 9.
            s.Ui.ButtonsLevel(CarRaceScene.Name);
            Program.Frames(0.6f);
            s.Ui.StartGame();
            Pick(s, "coin");
            Assert.Equal((1f, false), s.Scores[^1]);
            s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
            PlayerLoop.Frame(0.1f);
            Assert.Equal((1f, true), s.Scores[^1]);
            Assert.Equal("1", s.FinalCoins.text);
            Assert.Equal(9, PlayerPrefs.GetInt("coin"));
        }

        [Fact]
        public void RoundTimerRunningOutEndsTheRoundTheSameWay()
        {
            var s = CarRaceExample.Build();
            Server = s.Server;
            // Set before any frame runs, so the round lasts three seconds. It must end on the
            // frame that shows 0:00, banking the one coin with none saved before, and open game
            // over three seconds later as a crash does.
            s.Timer.totalTime = 3;
            Program.Frames(0.6f);
            s.Ui.StartGame();
            Pick(s, "coin");
            Program.Frames(2.8f);
            Assert.False(s.Ui.gameOver);
            Assert.Equal("0:01", s.TimerText.text);
            Program.Frames(0.2f);
            Assert.Equal("0:00", s.TimerText.text);
            Assert.True(s.Ui.gameOver);
            Assert.False(s.Engine2.isPlaying);
            Assert.True(s.LoadingPanel.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("coin"));
            Program.Frames(3.1f);
            Assert.True(s.GameOverCanvas.enabled);
            Assert.Equal(new[] { (1f, false), (1f, true) }, s.Scores);
        }

        [Theory]
        [InlineData(5, true)]
        [InlineData(999, false)]
        public void HighScoreIsReplacedOnlyWhenBeaten(int saved, bool beaten)
        {
            // The picked coin makes the saved round score 10, so Highscore changes only when 10
            // beats it: 5 is replaced and 999 kept.
            PlayerPrefs.SetInt("Highscore", saved);
            var s = Race();
            Pick(s, "coin");
            s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
            Assert.Equal(10, PlayerPrefs.GetInt("score"));
            Assert.Equal(beaten ? 10 : saved, PlayerPrefs.GetInt("Highscore"));
        }

        [Theory]
        [InlineData("coin")]
        [InlineData("magnet")]
        [InlineData("shield")]
        public void ShopShowsMoneyTimesTwoAndABuyDeductsDoublesLightsAndLengthens(string shop)
        {
            // 30 banked coins cover the first price of 10. Buying leaves 20, raises the price to
            // 20, lights the second level marker and lengthens the power-up from 10 to 11 seconds,
            // saved under the shop's key.
            PlayerPrefs.SetInt("coin", 30);
            var s = Race();
            Crash(s);
            s.GameOver.ShopMenu();
            Assert.True(s.ShopPanel.activeSelf);
            Assert.False(s.GameOverPanel.activeSelf);
            (Text price, GameObject[] levels, Action buy, Func<float> duration, string key) shopUi = shop switch
            {
                "coin" => (s.CoinShop.upgrandeText, s.CoinShop.upgranded, s.CoinShop.DoubleUp, () => s.Car.doubleCoinsDuration, "doubleCoin"),
                "magnet" => (s.MagnetShop.upgrandeText, s.MagnetShop.upgranded, s.MagnetShop.upgrandeMagnet, () => s.Car.MagnetDuration, "magnet"),
                _ => (s.ShieldShop.upgrandeText, s.ShieldShop.upgranded, s.ShieldShop.ShieldUp, () => s.Car.shieldDuration, "shield"),
            };
            var (price, levels, buy, duration, key) = shopUi;
            Assert.Equal("10 $", price.text);
            Assert.Equal(1, levels.Count(g => g.activeSelf));

            buy();
            PlayerLoop.Frame(0.1f);
            Assert.Equal(20, CoinsScript.AllCoins);
            Assert.Equal(20, PlayerPrefs.GetInt("coin"));
            Assert.Equal("20 $", price.text);
            Assert.True(levels[1].activeSelf);
            Assert.Equal(2, levels.Count(g => g.activeSelf));
            Assert.Equal(11f, duration());
            Assert.Equal(11f, PlayerPrefs.GetFloat(key));

            s.GameOver.BackButton();
            Assert.True(s.GameOverPanel.activeSelf);
            Assert.False(s.ShopPanel.activeSelf);
        }

        [Theory]
        [InlineData(4, false)]
        [InlineData(5, true)]
        public void BuyButtonOffBelowThePriceComesBackFromTheShopMenuAtThePrice(int coins, bool enabled)
        {
            // Starting from 5 banked against a price of 10, the buy buttons are off at race start.
            // Four coins make 9 and keep them off; five make 10 and turn them on once ShopMenu
            // runs.
            PlayerPrefs.SetInt("coin", 5);
            var s = Race();
            Assert.False(s.ShieldShop.offbutton.enabled);
            Pick(s, "coin", coins);
            Crash(s);
            s.GameOver.ShopMenu();
            Assert.Equal(5 + coins, CoinsScript.AllCoins);
            Assert.Equal(enabled, s.ShieldShop.offbutton.enabled);
            Assert.Equal(enabled, s.MagnetShop.offbutton.enabled);
            Assert.Equal(enabled, s.CoinShop.offbutton.enabled);
        }

        [Theory]
        [InlineData("upgrandeCoin")]
        [InlineData("upgrande")]
        [InlineData("upgrandeShield")]
        public void ShopAtUpgradeEightShowsMaxAllLevelsAndNoBuy(string key)
        {
            // An upgrade count of 8 under a shop's key makes that shop show MAX with every marker
            // lit. Its buy button stays off even with 100000 coins.
            PlayerPrefs.SetInt(key, 8);
            PlayerPrefs.SetInt("coin", 100000);
            var s = Load();
            var (price, levels, button) = key switch
            {
                "upgrandeCoin" => (s.CoinShop.upgrandeText, s.CoinShop.upgranded, s.CoinShop.offbutton),
                "upgrande" => (s.MagnetShop.upgrandeText, s.MagnetShop.upgranded, s.MagnetShop.offbutton),
                _ => (s.ShieldShop.upgrandeText, s.ShieldShop.upgranded, s.ShieldShop.offbutton),
            };
            s.GameOver.ShopMenu();
            PlayerLoop.Frame(0.1f);
            Assert.Equal("MAX", price.text);
            Assert.All(levels, g => Assert.True(g.activeSelf));
            Assert.False(button.enabled);
        }

        [Fact]
        public void SoundTogglesMuteAndUnmuteAndOnOffSoundDrivesTheSfxMixer()
        {
            var s = Load("Waiting");
            s.StartMenu.Option();
            PlayerLoop.Frame(0.1f);
            var effects = new[] { s.Engine1, s.Engine2, s.CrashSound, s.PowerSound, s.CoinSound };

            // Sound off mutes the listener and every effect, saves audio 0 and sfx 4 and sets the
            // SFX mixer to -80. Sound on saves 1 and 3 and sets 20.
            s.SoundToggle.isOn = false;
            PlayerLoop.Frame(0.1f);
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal((0, 4), (PlayerPrefs.GetInt("audio"), PlayerPrefs.GetInt("sfx")));
            Assert.All(effects, a => Assert.Equal(0f, a.volume));
            Assert.True(s.SoundOff.activeSelf);
            Assert.False(s.SoundOn.activeSelf);
            Assert.Equal(-80f, s.MixerValue("SFX"));
            Assert.Equal((false, true), (s.OnOff.onSFX.activeSelf, s.OnOff.offSFX.activeSelf));

            s.SoundToggle.isOn = true;
            PlayerLoop.Frame(0.1f);
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal((1, 3), (PlayerPrefs.GetInt("audio"), PlayerPrefs.GetInt("sfx")));
            Assert.All(effects, a => Assert.Equal(1f, a.volume));
            Assert.True(s.SoundOn.activeSelf);
            Assert.Equal(20f, s.MixerValue("SFX"));
            Assert.Equal((true, false), (s.OnOff.onSFX.activeSelf, s.OnOff.offSFX.activeSelf));

            // The waiting-room toggle mutes without needing a frame. After a scene reload the
            // options still show SFX off at -80.
            s.WaitingSoundToggle.isOn = false;
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(s.SoundOff.activeSelf);
            s.Ui.ButtonsLevel(CarRaceScene.Name);
            PlayerLoop.Frame(0.1f);
            s.StartMenu.Option();
            PlayerLoop.Frame(0.1f);
            Assert.Equal(-80f, s.MixerValue("SFX"));
            Assert.Equal((false, true), (s.OnOff.onSFX.activeSelf, s.OnOff.offSFX.activeSelf));
        }

        [Fact]
        public void SettingStepsTheMasterVolumeByFiveAndHidesItsButtonsAtTheEnds()
        {
            var s = Load("Waiting");
            s.StartMenu.Option();
            PlayerLoop.Frame(0.1f);
            // Master starts at -25 with 11 of 12 bars lit, and each step moves it by 5 and one
            // bar.
            Assert.Equal(11, s.Setting.volume.Count(g => g.activeSelf));
            float master = s.MixerValue("Master");
            s.Setting.Decrease();
            PlayerLoop.Frame(0.1f);
            Assert.Equal(master - 5, s.MixerValue("Master"));
            Assert.False(s.Setting.volume[10].activeSelf);

            // Two steps up reach the top at -20 with all 12 bars lit and the increase button,
            // buttons[1], hidden.
            s.Setting.Increase();
            s.Setting.Increase();
            PlayerLoop.Frame(0.1f);
            Assert.Equal(12, s.Setting.volume.Count(g => g.activeSelf));
            Assert.False(s.Setting.buttons[1].activeSelf);
            Assert.Equal(-20f, s.MixerValue("Master"));

            // Eleven steps down from -20 reach -75 with one bar left and the decrease button,
            // buttons[0], hidden.
            for (int i = 0; i < 11; i++)
            {
                s.Setting.Decrease();
                PlayerLoop.Frame(0.1f);
            }
            Assert.Equal(1, s.Setting.volume.Count(g => g.activeSelf));
            Assert.False(s.Setting.buttons[0].activeSelf);
            Assert.True(s.Setting.buttons[1].activeSelf);
            Assert.Equal(-75f, s.MixerValue("Master"));
            s.Setting.Increase();
            PlayerLoop.Frame(0.1f);
            Assert.True(s.Setting.buttons[0].activeSelf);
            Assert.Equal(-70f, s.MixerValue("Master"));
            Assert.Equal((1, 1f, -70f), (PlayerPrefs.GetInt("volume"), PlayerPrefs.GetFloat("Master"), PlayerPrefs.GetFloat("master")));
            // The master level set above survives two scene reloads.
            for (int i = 0; i < 2; i++)
            {
                s.Ui.ButtonsLevel(CarRaceScene.Name);
                PlayerLoop.Frame(0.1f);
                s.StartMenu.Option();
                PlayerLoop.Frame(0.1f);
            }
            Assert.Equal(-70f, s.MixerValue("Master"));
        }

        [Fact]
        public void PausePanelFreezesTheRoundOpensItsPanelsResumesQuitsAndReplays()
        {
            var s = Race();
            // With timeScale at 0, two seconds of frames move neither the timer nor the score.
            s.Pause.PauseButton();
            Assert.Equal(0f, Time.timeScale);
            Assert.True(s.Pause.panels[1].activeSelf);
            Assert.False(s.Pause.panels[0].activeSelf);
            Assert.True(s.Engine1.isPaused);
            string timer = s.TimerText.text;
            float score = s.Score.scoreLevel;
            Program.Frames(2);
            Assert.Equal(timer, s.TimerText.text);
            Assert.Equal(score, s.Score.scoreLevel);

            s.Pause.OptionMenu();
            Assert.True(s.Pause.panels[3].activeSelf);
            s.Pause.BackBTN();
            s.Pause.ExitPanell();
            Assert.True(s.Pause.panels[2].activeSelf);
            Assert.False(s.Pause.panels[1].activeSelf);
            // Resuming shows only panels[0], restores timeScale to 1 and restarts the engine
            // sound.
            s.Pause.NoResumeButton();
            Assert.Equal(new[] { true, false, false, false }, s.Pause.panels.Select(p => p.activeSelf));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(s.Engine1.isPlaying);
            s.Pause.ExitButton();
            Assert.Equal(1, Application.quitCount);

            var old = s.Menu;
            s.Pause.PauseButton();
            // ReplayLevel reloads the scene, giving a new Menu, and brings back normal time and
            // the start panel.
            s.Pause.ReplayLevel();
            PlayerLoop.Frame(0.1f);
            Assert.NotSame(old, s.Menu);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(s.StartPanel.activeSelf);
        }

        [Fact]
        public void MainMenuShowsTheLevelInfoForOneAndAHalfSecondsAndItsButtonsWork()
        {
            var s = Load("Waiting");
            // SelectLevel swaps panel 0 for panel 1. The level info stays on at 1.4 seconds and is
            // off by 1.6.
            s.StartMenu.SelectLevel();
            Assert.True(s.StartMenu.First[1].activeSelf);
            Assert.False(s.StartMenu.First[0].activeSelf);
            Program.Frames(1.4f);
            Assert.True(s.StartMenu.Info.activeSelf);
            Program.Frames(0.2f);
            Assert.False(s.StartMenu.Info.activeSelf);
            s.StartMenu.Option();
            Assert.True(s.StartMenu.First[2].activeSelf);
            s.StartMenu.Back();
            Assert.Equal(new[] { true, false, false }, s.StartMenu.First.Select(p => p.activeSelf));
            s.StartMenu.QuitGame();
            Assert.Equal(1, Application.quitCount);

            // Pause on the main menu stops time and the engine. play and ButtonsLevel each reload
            // the scene without a frame, and one frame later time runs again.
            s.Ui.Pause();
            Assert.Equal(0f, Time.timeScale);
            Assert.True(s.Engine1.isPaused);
            var old = s.Menu;
            s.Ui.play();
            Assert.NotSame(old, s.Menu);
            old = s.Menu;
            s.Ui.ButtonsLevel(CarRaceScene.Name);
            Assert.NotSame(old, s.Menu);
            PlayerLoop.Frame(0.1f);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void GameQuitLeavesTheRoomAtTheServer()
        {
            var s = Load();
            // The player is the room's only user until GameQuit sends one LeaveRoomRequest.
            Assert.Single(s.Room.UserList);
            s.Menu.GameQuit();
            Program.Frames(0.2f);
            Assert.Single(s.Server.Received.OfType<LeaveRoomRequest>());
            Assert.Empty(s.Room.UserList);
        }

        [Fact]
        public void NoInternetPanelShowsWhileTheConnectionIsDown()
        {
            var s = Load();
            s.Server.DropConnections();
            PlayerLoop.Frame(0.1f);
            Assert.True(s.NoInternet.activeSelf);
            s.Server.ResumeConnections();
            PlayerLoop.Frame(0.1f);
            Assert.False(s.NoInternet.activeSelf);
        }

        /// <summary>
        /// Every road tag is removed on reaching the destroyer, while an untagged object stays. A
        /// destroyed Unity object compares as false, which is what !other tests.
        /// </summary>
        [Theory]
        [InlineData("Enemy Car", true)]
        [InlineData("coin", true)]
        [InlineData("Double", true)]
        [InlineData("Magnet", true)]
        [InlineData("shield", true)]
        [InlineData("objectDestroy", true)]
        [InlineData(null, false)]
        public void EnemyDestroyerRemovesTaggedObjectsThatReachIt(string tag, bool removed)
        {
            var s = Race();
            var other = tag == null ? new GameObject("Rock") : s.OnRoad(tag);
            s.Hit(s.Destroyer, other);
            PlayerLoop.Frame(0.1f);
            Assert.Equal(removed, !other);
        }

        [Fact]
        public void EnemyDestroyerTriggerRemovesOnlyObjectDestroyTagged()
        {
            var s = Race();
            var tree = s.OnRoad("objectDestroy");
            var car = s.OnRoad("Enemy Car");
            // Through the trigger only objectDestroy is removed, unlike the collision above; the
            // enemy car survives.
            s.Destroyer.SendMessage("OnTriggerEnter2D", tree.GetComponent<Collider2D>());
            s.Destroyer.SendMessage("OnTriggerEnter2D", car.GetComponent<Collider2D>());
            PlayerLoop.Frame(0.1f);
            Assert.False(tree);
            Assert.True(car);
        }

        [Fact]
        public void ShieldRemovesEnemyCarsAndTheMagnetFieldPullsCoinsWhileTheMagnetIsOn()
        {
            var s = Race();
            // The shield hides the car body, so the CarBody hit does nothing. The shield then
            // removes the enemy car and ignores the coin.
            Pick(s, "shield");
            Assert.True(s.Shield.activeSelf);
            Assert.True(s.ShieldIcon.activeSelf);
            Assert.False(s.CarBody.activeSelf);
            var enemy = s.OnRoad("Enemy Car");
            var coin = s.OnRoad("coin");
            s.Hit(s.CarBody, enemy);
            s.Hit(s.Shield, enemy);
            s.Hit(s.Shield, coin);
            PlayerLoop.Frame(0.1f);
            Assert.False(enemy);
            Assert.True(coin);
            Assert.False(s.Ui.gameOver);

            // While the magnet is on, a coin 3 units above the player is pulled to 1.4 within 0.2
            // seconds and ObjectDestroy[0] is hidden.
            coin.transform.position = s.Player.transform.position + new Vector3(0, 3, 0);
            s.Hit(s.Player, s.OnRoad("Magnet"));
            Program.Frames(0.2f);
            Assert.False(s.ObjectDestroy[0].activeSelf);
            Assert.Equal(1.4f, Distance(coin, s.Player), 2);
            Program.Frames(10);
            // With magnet and shield over, a coin placed 3 away stays at 3, the roadside object
            // returns and the car body shows again.
            coin.transform.position = s.Player.transform.position + new Vector3(0, 3, 0);
            Program.Frames(1);
            Assert.Equal(3f, Distance(coin, s.Player), 3);
            Assert.True(s.ObjectDestroy[0].activeSelf);
            Assert.True(s.CarBody.activeSelf);
            Assert.False(s.Shield.activeSelf);
        }
    }
}
