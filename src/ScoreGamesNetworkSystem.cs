using Sfs2X.Entities.Variables;

namespace ScoreGames
{
    /// <summary>
    /// The score games' connection to the room: no player entities, only the room's variables
    /// are handed on (ScoreGamesRoomVariableSystem reads "gameState").
    /// </summary>
    public class ScoreGamesNetworkSystem : BaseNetworkSystem
    {
        public ScoreGamesNetworkSystem(Contexts contexts) : base(contexts)
        {
            IsCreatePlayer = false;
        }

        protected override void ShowReconnectUi() => SetNoInternetPanel(true);

        protected override void HideReconnectUi() => SetNoInternetPanel(false);

        private void SetNoInternetPanel(bool active)
        {
            var panel = _contexts.scoreGames.teenPattiRefs.value.noInternetPanel;
            if (panel) panel.SetActive(active);
        }

        protected override void CreateRoomVariableEntity(RoomVariable var)
        {
            _contexts.scoreGames.CreateEntity().AddRoomVariable(var);
        }

        protected override void RoomJoined()
        {
            if (Loading.Instance) Loading.Instance.Hide();
        }
    }
}
