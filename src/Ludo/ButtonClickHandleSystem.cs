/*
 * Handles ButtonClick entities, such as the ones InputManager creates. For each click it plays the
 * click sound and casts the stored value to a ButtonType. It issues any network command that type
 * calls for, then marks the click entity for destruction so it is handled once.
 */
using System.Collections.Generic;
using Common;
using Entitas;

namespace Ludo
{
    public class ButtonClickHandleSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public ButtonClickHandleSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.ButtonClick);
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasButtonClick;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                AudioService.Singleton.Play(SoundType.ButtonClick, 0f);
                var buttonType = (ButtonType) entity.buttonClick.value;
                
                // BackToLobby makes a network entity that is a leave-room command; other clicks make none.
                if (buttonType == ButtonType.BackToLobby)
                    _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                // Set for every click, whatever its type, so no click entity is processed again in
                // a later pass.
                entity.isDestroy = true;
            });
        }
    }
}
