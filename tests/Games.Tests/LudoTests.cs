using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Ludo;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using LudoColor = Ludo.Data.Color;

namespace Games.Tests
{
    public class LudoTests : GameTest
    {
        LudoContext Ludo => Contexts.sharedInstance.ludo;

        LudoScene Start()
        {
            var s = LudoExample.Build();
            Server = s.server;
            Program.Frames(0.5f);
            return s;
        }

        /// <summary>
        /// A joined user becomes a seated player through these user variables, and the slot decides
        /// the seat relative to the local player's slot.
        /// </summary>
        void Join(string name, string character, int slot)
        {
            Server.AddUser(LudoScene.Room, name);
            Server.SetUserVariable(name, "characterName", character);
            Server.SetUserVariable(name, "slot", slot);
        }

        /// <summary>
        /// The local slot is set after the others have joined, since seating waits for it (see
        /// NobodyIsSeatedBeforeMySlot). 0.3 s of frames lets the seat views update.
        /// </summary>
        LudoScene Seated()
        {
            var s = Start();
            Join("Alice", "Girl", 3);
            Join("Bob", "Boy", 0);
            Server.SetUserVariable(s.MyName, "slot", 1);
            Program.Frames(0.3f);
            return s;
        }

        /// <summary>
        /// One 0.1 s frame is enough for the response to be handled; the assertions after each Send
        /// rely on that.
        /// </summary>
        void Send(string cmd, ISFSObject data)
        {
            Server.SendExtensionResponse(LudoScene.Room, cmd, data);
            PlayerLoop.Frame(0.1f);
        }

        /// <summary>
        /// Console.Out is process-wide, so it is restored in finally even when the action throws.
        /// Tests run one at a time, so no other test writes into the capture.
        /// </summary>
        static string Logged(Action act)
        {
            var log = new StringWriter();
            var console = Console.Out;
            Console.SetOut(log);
            try { act(); }
            finally { Console.SetOut(console); }
            return log.ToString();
        }

        /// <summary>
        /// A seat counts as shown only at full alpha. Any other seat yields null, which is how
        /// empty seats appear in the expected arrays.
        /// </summary>
        static string Shown(LudoPlayerViewHolder seat) => seat.GetComponent<CanvasGroup>().alpha == 1 ? seat.userName.text : null;

        [Fact]
        public void TableStartsConnectsAndJoinsTheRoom()
        {
            var s = Start();

            // Start publishes the scene's configs, pot, seats and refs as context values, and
            // Assert.Same checks they are the very same objects.
            Assert.Same(s.configs, Ludo.configs.value);
            Assert.Same(s.controller.potAmount, Ludo.potAmount.value);
            Assert.Same(s.seats, Ludo.ludoSlots.value);
            Assert.Same(s.refs, Ludo.teenPattiRefs.value);
            // Requests are logged in order: login to the zone, then the room join. Index 2 is the
            // character variable checked in the next test.
            Assert.Equal("Games", Assert.IsType<LoginRequest>(Server.Received[0]).Zone);
            Assert.Equal("LudoRoom", Assert.IsType<JoinRoomRequest>(Server.Received[1]).RoomName);
            Assert.Equal("LudoRoom", Contexts.sharedInstance.network.connection.value.LastJoinedRoom.Name);
        }

        [Fact]
        public void ServerAbsent_TableStaysOnLoading()
        {
            // Stopping the server before any frame runs means no request is received and the
            // loading panel never hides.
            var s = LudoExample.Build();
            s.server.Stop();
            Program.Frames(0.5f);

            Assert.True(s.loading.panel.activeSelf);
            Assert.Empty(s.server.Received);
            Assert.False(Contexts.sharedInstance.network.connection.value.IsConnected);
        }

        [Theory]
        [InlineData(null, "Boy")]
        [InlineData("Girl", "Girl")]
        public void RoomJoinedSendsCharacterAndHidesLoading(string saved, string sent)
        {
            // With no saved character, Boy is the one sent.
            if (saved != null) PlayerPrefs.SetString("Character", saved);
            var s = Start();

            var request = Assert.IsType<SetUserVariablesRequest>(Server.Received[2]);
            Assert.Equal("characterName=" + sent, string.Join(",", request.Variables.Select(v => v.Name + "=" + v.Value)));
            Assert.False(s.loading.panel.activeSelf);
        }

        [Fact]
        public void PlayersAreSeatedWithNameColourAndCharacter()
        {
            // The chosen colour shows only on the local player's tokens, the first expected sprite
            // name. The other seats show their own character with a different colour.
            GameData.SelectedColor = LudoColor.Yellow;
            var s = Seated();

            // With the local slot 1, slot 0 lands on seat 1 and slot 3 on seat 2, which matches
            // the player's viewIndex; seat 3 stays empty.
            Assert.Equal(new[] { s.MyName, "Bob", "Alice", null }, s.seats.Select(Shown));
            Assert.Equal(new[] { "Boy-Yellow", "Boy-Blue", "Girl-Red", null },
                s.seats.Select(seat => seat.tokenViews[3].GetComponent<Image>().sprite?.name));
            Assert.Equal(2, Ludo.GetEntityWithPlayerId("Alice").viewIndex.value);
        }

        /// <summary>
        /// Every row fits seat = (mySlot − slot) mod 4. For example, mine 0 and theirs 1 gives (0 −
        /// 1) mod 4 = 3. The local player is asserted at seat 0 in each row.
        /// </summary>
        [Theory]
        [InlineData(1, 3, 2)]
        [InlineData(1, 0, 1)]
        [InlineData(0, 1, 3)]
        [InlineData(3, 1, 2)]
        public void SeatFollowsServerSlotRelativeToMine(int mySlot, int slot, int seat)
        {
            var s = Start();
            Join("Alice", "Girl", slot);
            Server.SetUserVariable(s.MyName, "slot", mySlot);
            Program.Frames(0.3f);

            Assert.Equal(s.MyName, Shown(s.seats[0]));
            Assert.Equal("Alice", Shown(s.seats[seat]));
        }

        [Fact]
        public void NobodyIsSeatedBeforeMySlot()
        {
            var s = Start();
            Join("Alice", "Girl", 3);
            Program.Frames(0.3f);
            // Until the local slot arrives no seat is shown, not even the local one. Setting it
            // seats the user who joined earlier.
            Assert.All(s.seats, seat => Assert.Null(Shown(seat)));

            Server.SetUserVariable(s.MyName, "slot", 1);
            Program.Frames(0.3f);
            Assert.Equal("Alice", Shown(s.seats[2]));
        }

        [Fact]
        public void ServerMessagesReachTheTable()
        {
            var s = Seated();
            // chips becomes a network int variable, notification a Ludo entity, user_leaved clears
            // the player flag and empties the seat, and send_emoji opens the sender's popup.
            Send("chips", LudoExample.Obj("chips", 500));
            Send("notification", LudoExample.Obj("text", "hello"));
            Send("user_leaved", LudoExample.Obj("username", "Bob"));
            // A leave for an unknown username must not write an error to the console.
            Assert.DoesNotContain("[Error]", Logged(() => Send("user_leaved", LudoExample.Obj("username", "Zed"))));
            Send("send_emoji", LudoExample.Obj("username", "Alice", "emoji", 1));

            var chips = Contexts.sharedInstance.network.GetEntities().Single(e => e.hasIntVar).intVar;
            Assert.Equal(("chips", 500), (chips.name, chips.value));
            Assert.Equal("hello", Ludo.GetEntities().Single(e => e.hasNotification).notification.value.GetUtfString("text"));
            Assert.False(Ludo.GetEntityWithPlayerId("Bob").isPlayer);
            Assert.True(Ludo.GetEntityWithPlayerId("Alice").isPlayer);
            Assert.Equal(new[] { s.MyName, null, "Alice", null }, s.seats.Select(Shown));
            // Only the seat the leaving user held shows the left indicator.
            Assert.Equal(new[] { false, true, false }, s.seats.Take(3).Select(seat => seat.playerLeftIndicator.activeSelf));
            Assert.True(s.seats[2].messagePopup.activeSelf);
            Assert.Equal("laugh", s.seats[2].messagePopup.GetComponent<Image>().sprite.name);
            // The emoji popup closes by itself within 2.1 s.
            Program.Frames(2.1f);
            Assert.False(s.seats[2].messagePopup.activeSelf);
        }

        [Fact]
        public void ErrorShowsToastAndOnlyBackToLobbyLeavesAfterTwoSeconds()
        {
            var s = Seated();
            // An ordinary error shows a toast that hides within 3 s and sends no leave request.
            Send("error", LudoExample.Obj("message", "Not your turn"));
            Assert.True(s.toast.panel.activeSelf);
            Assert.Equal("Not your turn", s.toast.messageText.text);
            Program.Frames(3f);
            Assert.False(s.toast.panel.activeSelf);

            var back = LudoExample.Obj("message", "Table closed");
            back.PutBool("back_to_lobby", true);
            Send("error", back);
            // Frames alternate with 20 ms sleeps so that both the frame loop and real time
            // advance. leftAt records the first moment a leave request appears in the log.
            var clock = Stopwatch.StartNew();
            double leftAt = 0;
            // Real time: the upper bound leaves room for a loaded machine's timers.
            while (leftAt == 0 && clock.Elapsed.TotalSeconds < 5)
            {
                PlayerLoop.Frame(0.05f);
                Thread.Sleep(20);
                if (Server.Received.OfType<LeaveRoomRequest>().Any()) leftAt = clock.Elapsed.TotalSeconds;
            }
            // One more frame after the leave gives any repeated request the chance to show up, so
            // the single-request check would catch it.
            PlayerLoop.Frame(0.05f);
            Assert.InRange(leftAt, 1.9, 5);
            Assert.Single(Server.Received.OfType<LeaveRoomRequest>());
        }

        [Theory]
        [InlineData("Zed", 0)]
        [InlineData("Alice", 3)]
        [InlineData("Alice", -1)]
        public void EmojiFromUnknownSenderOrOutOfRangeShowsNothing(string sender, int emoji)
        {
            var s = Seated();
            var log = Logged(() => Send("send_emoji", LudoExample.Obj("username", sender, "emoji", emoji)));

            Assert.DoesNotContain("[Error]", log);
            Assert.All(s.seats, seat => Assert.False(seat.messagePopup.activeSelf));
        }

        [Fact]
        public void PlayerLeavingTheRoomIsNoLongerAPlayer()
        {
            var s = Seated();
            // Removing the user from the room has the same effect as a user_leaved message: flag
            // cleared, seat emptied and left indicator shown.
            Server.RemoveUser(LudoScene.Room, "Alice");
            PlayerLoop.Frame(0.1f);

            Assert.False(Ludo.GetEntityWithPlayerId("Alice").isPlayer);
            Assert.Equal(new[] { s.MyName, "Bob", null, null }, s.seats.Select(Shown));
            Assert.True(s.seats[2].playerLeftIndicator.activeSelf);
        }

        [Fact]
        public void BackToLobbyClicksAndLeavesTheRoom()
        {
            var s = Seated();
            int sent = Server.Received.Count;
            // The click is heard as the click sound, the click entity is consumed within the
            // frames, and exactly one request, a leave, is sent.
            s.input.OnBackToLobbyClick();
            Program.Frames(0.2f);

            Assert.Equal(" (ButtonClick)", s.Heard());
            Assert.DoesNotContain(Ludo.GetEntities(), e => e.hasButtonClick);
            Assert.IsType<LeaveRoomRequest>(Assert.Single(Server.Received.Skip(sent)));
        }

        [Fact]
        public void ConnectionRetryShowsNoInternetPanelResumeHidesIt()
        {
            var s = Seated();
            // Dropping connections shows the no-internet panel within one frame, and resuming
            // hides it again.
            Server.DropConnections();
            PlayerLoop.Frame(0.1f);
            Assert.True(s.refs.noInternetPanel.activeSelf);

            Server.ResumeConnections();
            PlayerLoop.Frame(0.1f);
            Assert.False(s.refs.noInternetPanel.activeSelf);
        }

        [Fact]
        public void SeatEventsReachTheSeats()
        {
            var s = Seated();
            // The token is moved and the turn progress started first, so the reset can be seen
            // returning the token to x = 1 and turning off the highlight.
            var token = s.seats[0].tokenViews[1].transform;
            token.position = new Vector3(5, 5, 0);
            s.seats[0].StartProgress();
            Ludo.CreateEntity().isResetGame = true;
            PlayerLoop.Frame(0.1f);
            Assert.Equal(1f, token.position.x);
            Assert.False(s.seats[0].turnHighlightIndicator.activeSelf);

            s.seats[2].StartProgress();
            // After game over the highlight is off and the timer still reads 15 after 2 s of
            // frames, so the countdown has stopped.
            Ludo.CreateEntity().isGameOver = true;
            Program.Frames(2f);
            Assert.False(s.seats[2].turnHighlightIndicator.activeSelf);
            Assert.Equal("15", s.seats[2].textTimer.text);

            var alice = Ludo.GetEntityWithPlayerId("Alice");
            // Replacing the name, picture and timeouts on the player entity updates seat 2 within
            // one frame; one timeout lights the first of three lamps.
            alice.ReplacePlayerName("Alice B");
            alice.ReplacePlayerProfilePic("https://pics.example/a.png");
            alice.ReplaceTimeouts(1);
            PlayerLoop.Frame(0.1f);
            Assert.Equal("Alice B", s.seats[2].userName.text);
            Assert.Equal("https://pics.example/a.png", s.seats[2].profilePicImage.ImageUrl);
            Assert.Equal("#oo", s.Lights(s.seats[2]));
        }

        /// <summary>
        /// The local seat sounds OwnTurn at 15, BeQuick at 10 and TimerAlert at 6, while another
        /// seat counts down silently.
        /// </summary>
        [Theory]
        [InlineData(0, "15 (OwnTurn) 14 13 12 11 10 (BeQuick) 9 8 7 6 (TimerAlert) 5 4 3 2 1")]
        [InlineData(2, "15 14 13 12 11 10 9 8 7 6 5 4 3 2 1")]
        public void TurnCountdownSoundsOnlyForMe(int seat, string seen)
        {
            var s = Seated();

            Assert.Equal(seen, s.Countdown(s.seats[seat]));
        }

        [Fact]
        public void OfflineTheCountdownIsHidden()
        {
            // Offline must be set before Start; the timer and timeout lights are then hidden and
            // no countdown is seen.
            GameData.Offline = true;
            var s = Start();

            Assert.Equal("", s.Countdown(s.seats[0]));
            Assert.False(s.seats[0].textTimer.gameObject.activeSelf);
            Assert.False(s.seats[0].timeoutIndicatorView.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(0, "ooo")]
        [InlineData(2, "##o")]
        [InlineData(5, "###")]
        public void TimeoutLightsShowMissedTurns(int timeouts, string lights)
        {
            var s = Seated();
            Ludo.GetEntityWithPlayerId("Alice").ReplaceTimeouts(timeouts);
            PlayerLoop.Frame(0.1f);

            Assert.Equal(lights, s.Lights(s.seats[2]));
        }

        [Fact]
        public void AssetGetsItsViewOnceUnderGamePlay()
        {
            var s = Start();
            var e = Ludo.CreateEntity();
            e.AddPlayerId("Watcher");
            e.AddPlayerName("Watcher");
            // Replacing the asset with the same path must not create a second view: only one
            // LudoPlayerViewHolder exists under gamePlay.
            e.AddAsset(LudoScene.SeatViewPath);
            PlayerLoop.Frame(0.1f);
            e.ReplaceAsset(LudoScene.SeatViewPath);
            PlayerLoop.Frame(0.1f);

            var view = Assert.IsType<LudoPlayerViewHolder>(e.view.value);
            Assert.Same(view.transform, Assert.Single(s.gamePlay.transform.GetComponentsInChildren<LudoPlayerViewHolder>()).transform);
            Assert.Equal("Watcher", view.userName.text);
            // The view takes both its name and its id from the entity.
            Assert.Equal("Watcher", view.GetId());
        }

        [Fact]
        public void ColourToggleStoresItsColourAndOffKeepsIt()
        {
            var s = Start();
            GameData.SelectedColor = LudoColor.Red;
            // Turning the green toggle on stores green and plays a click. Turning it off leaves
            // whatever colour was set in the meantime.
            s.greenToggle.isOn = true;
            Assert.Equal(LudoColor.Green, GameData.SelectedColor);
            Assert.Equal(" (ButtonClick)", s.Heard());

            GameData.SelectedColor = LudoColor.Blue;
            s.greenToggle.isOn = false;
            Assert.Equal(LudoColor.Blue, GameData.SelectedColor);
        }

        [Fact]
        public void TokenFromServerCloneAndValueEquality()
        {
            // plain is read before hintData is added, so it has no hint data and hint is false.
            // The same object then yields a hinted token.
            var sfs = LudoExample.Obj("id", 2, "position", 30, "prevPosition", 26, "delayCount", 1);
            sfs.PutBool("move", true);
            var plain = Token.FromSfsObject(sfs);
            sfs.PutSFSObject("hintData", LudoExample.Obj("position", 34, "prevPosition", 30, "killTokenId", 3, "killPlayerId", "Bob"));
            var hinted = Token.FromSfsObject(sfs);

            Assert.Null(plain.hintData);
            Assert.Equal((2, 30, 26, true, false, 1), (plain.id, plain.position, plain.prevPosition, plain.move, plain.hint, plain.delayCount));
            Assert.Equal((34, 30, 3, "Bob"), (hinted.hintData.position, hinted.hintData.prevPosition, hinted.hintData.killTokenId, hinted.hintData.killPlayerId));
            // The clone shares hintData by reference. EqualsValues still holds after id is
            // changed, but a different position breaks it.
            var clone = (Token)hinted.Clone();
            clone.id = 9;
            Assert.True(clone.EqualsValues(hinted));
            Assert.Same(hinted.hintData, clone.hintData);
            clone.position = 31;
            Assert.False(clone.EqualsValues(hinted));
        }

        /// <summary>
        /// The overload that reads the field and the one that takes an argument must agree on every
        /// square.
        /// </summary>
        [Theory]
        [InlineData(0, false)]
        [InlineData(1, true)]
        [InlineData(9, true)]
        [InlineData(13, false)]
        [InlineData(14, true)]
        [InlineData(22, true)]
        [InlineData(51, false)]
        [InlineData(52, true)]
        public void TokenSafeSquares(int position, bool safe)
        {
            Assert.Equal(safe, new Token { position = position }.IsSafePosition());
            Assert.Equal(safe, new Token().IsSafePosition(position));
        }

        /// <summary>
        /// Slot 0 at position 53 gives 1, so positions past the end wrap around. Both overloads
        /// must give the same result.
        /// </summary>
        [Theory]
        [InlineData(2, 30, 4)]
        [InlineData(0, 53, 1)]
        [InlineData(3, 12, 51)]
        [InlineData(1, 0, 13)]
        public void TokenGlobalPosition(int slot, int position, int global)
        {
            Assert.Equal(global, new Token { position = position }.GetGlobalPosition(slot));
            Assert.Equal(global, new Token().GetGlobalPosition(slot, position));
        }
    }
}
