/*
 * Turns server events into entities and UI actions by overriding the hooks of BaseNetworkSystem.
 * Extension responses are dispatched on their command name into network or ludo entities, toasts
 * and emojis. User and room variables each become a new ludo entity, and joining users become
 * player entities looked up later by their id. After a room is joined, the saved character name is
 * sent as a user variable.
 */
using System.Threading.Tasks;
using Entitas;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Ludo
{
    public class InitializeNetworkSystem : BaseNetworkSystem
    {
        public InitializeNetworkSystem(Contexts contexts) : base(contexts)
        {
            IsCreatePlayer = true;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Because this is async void, the caller regains control at the first await, and the
        /// delayed leave in the error case finishes on its own later.
        /// </summary>
        protected override async void OnExtensionResponse(Sfs2X.Core.BaseEvent evt)
        {
            base.OnExtensionResponse(evt);

            // Both keys are cast directly, so a missing key or a value of another type throws
            // here.
            ISFSObject dataObject = (ISFSObject)evt.Params["params"];
            string command = (string)evt.Params["cmd"];

            switch (command)
            {
                case "chips":
                    _contexts.network.CreateEntity().AddIntVar("chips", dataObject.GetInt("chips"));
                    break;

                case "notification":
                    _contexts.ludo.CreateEntity().AddNotification(dataObject);
                    break;

                case "user_leaved":
                    string username = dataObject.GetUtfString("username");
                    LudoEntity ludoEntity = _contexts.ludo.GetEntityWithPlayerId(username);
                    if (ludoEntity == null) break;
                    // The entity is kept (its player flag is cleared and its seat emptied), so the
                    // id lookup still finds it afterwards.
                    RemovePlayer(username);
                    break;

                case "send_emoji":
                    EmojiManager.Instance.ShowEmoji(dataObject);
                    break;

                case "error":
                    Toast.Instance.ShowError(dataObject.GetUtfString("message"));

                    // Only the presence of the key matters; its value is never read.
                    if (dataObject.ContainsKey("back_to_lobby"))
                    {
                        await Task.Delay(System.TimeSpan.FromSeconds(2)); // Wait for toast message to disappear.

                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the shared Contexts instance rather than the injected one.
        /// </summary>
        protected override void ShowReconnectUi() => Contexts.sharedInstance.ludo.teenPattiRefs.value.noInternetPanel.SetActive(true);

        protected override void HideReconnectUi() => Contexts.sharedInstance.ludo.teenPattiRefs.value.noInternetPanel.SetActive(false);

        protected override void CreateUserVariableEntity(Sfs2X.Entities.User user, UserVariable var)
        {
            _contexts.ludo.CreateEntity().AddPlayerVariable(user.Name, var);
        }

        protected override void CreateRoomVariableEntity(RoomVariable var)
        {
            _contexts.ludo.CreateEntity().AddRoomVariable(var);
        }

        /// <summary>
        /// New players start with 0 chips, inactive, and with a last win of 0. They carry no Slot
        /// or CharacterName, so AddPlayerSystem only seats them once both are added.
        /// </summary>
        protected override void CreatePlayerEntity(Sfs2X.Entities.User user)
        {
            LudoEntity playerEntity = _contexts.ludo.CreateEntity();
            playerEntity.isPlayer = true;
            playerEntity.isPlayerSelf = user.IsItMe;

            playerEntity.AddPlayerId(user.Name);
            playerEntity.AddPlayerName(user.Name);
            playerEntity.AddPlayerChips(0);
            playerEntity.isPlayerActive = false;

            playerEntity.AddLastWinningAmount(0);
        }

        protected override bool IsPlayerEntityExist(string userId) => _contexts.ludo.GetEntityWithPlayerId(userId) != null;

        /// <summary>
        /// This dereferences the lookup directly, so it must only be called for an id for which
        /// IsPlayerEntityExist returned true.
        /// </summary>
        protected override bool IsPlayerEntitySelf(string userId) => _contexts.ludo.GetEntityWithPlayerId(userId).isPlayerSelf;

        /// <summary>
        /// Clearing isPlayer takes the entity out of AddPlayerSystem's group. Its view is told to
        /// show an empty seat, and the view component and slot stay on the entity.
        /// </summary>
        protected override void RemovePlayer(string userId)
        {
            var entity = _contexts.ludo.GetEntityWithPlayerId(userId);
            if (entity == null) return;
            entity.isPlayer = false;
            if (entity.hasLudoPlayerView) entity.ludoPlayerView.value.SetPlayer(false);
        }

        protected override void RoomJoined()
        {
            // The saved character defaults to "Boy" when nothing is stored, and is then published
            // to the room as the "characterName" user variable.
            string characterName = PlayerPrefs.GetString("Character", "Boy");
            SFSUserVariable sfsUserVariable = new SFSUserVariable("characterName", characterName);
            _sfs.Send(new Sfs2X.Requests.SetUserVariablesRequest(new System.Collections.Generic.List<UserVariable> { sfsUserVariable }));
            Loading.Instance.Hide();

            ColorSelector.Instance.SetColor(GameData.SelectedColor);
        }
    }
}
