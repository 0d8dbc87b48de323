/*
 * Reacts to ludo entities that gain an Asset component and have no View. For each, it loads the
 * prefab named by the asset value from Resources and instantiates it under the GamePlay object. It
 * then links the prefab's IView to the entity and stores that view on it.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Ludo
{
    public class AddViewSystem : ReactiveSystem<LudoEntity> {
        private readonly Transform _parent;

        public AddViewSystem(Contexts context) : base(context.ludo) {
            // Looked up once, in the constructor, so the GamePlay object must already exist in the
            // scene when the system is built.
            _parent = GameObject.Find("GamePlay").transform;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
            return context.CreateCollector(LudoMatcher.Asset);
        }

        protected override bool Filter(LudoEntity entity) {
            return entity.hasAsset && !entity.hasView;
        }

        protected override void Execute(List<LudoEntity> entities) {
            foreach (var e in entities) {
                e.AddView(InstantiateView(e));
            }
        }

        private IView InstantiateView(LudoEntity entity) {
            var prefab = Object.Instantiate(Resources.Load<GameObject>(entity.asset.value), _parent);
            var view = prefab.GetComponent<IView>();
            view.Link(entity);
            
            return view;
        }
    }
}
