/*
 * Scene entry point. It fills the ludo context's unique values from inspector fields and starts
 * the network and audio services. It then builds and initializes LudoSystems.
 */
using System.Collections.Generic;
using Common;
using TMPro;
using UnityEngine;

namespace Ludo
{
    public class LudoController : BaseEntityController
    {
        public List<LudoPlayerViewHolder> slots;
        public Refs refs;
        public TextMeshProUGUI potAmount;
        public Configs configs;

        protected override void Start()
        {
            base.Start();
            contexts.ludo.SetConfigs(configs);
            contexts.ludo.SetPotAmount(potAmount);
            NetworkEntityService.Singleton.Initialize(contexts, GameData.Offline);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);
            contexts.ludo.SetLudoSlots(slots);
            contexts.ludo.SetTeenPattiRefs(refs);
            // Built only after the unique values and services above are set, so they are already
            // in place when Initialize runs.
            systems = new LudoSystems(contexts);
            systems.Initialize();
        }
    }
}
