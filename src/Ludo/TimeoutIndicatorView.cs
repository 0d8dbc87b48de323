using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ludo
{
    /// <summary>
    /// One light per missed turn: the first `Timeouts` lights take the highlight colour of Configs,
    /// the others the normal one.
    /// </summary>
    public class TimeoutIndicatorView : MonoBehaviour, ITimeoutsListener
    {
        public List<Image> indicators;

        public void OnTimeouts(LudoEntity entity, int Value)
        {
            Light(Value);
        }

        public void SetDefault()
        {
            Light(0);
        }

        private void Light(int count)
        {
            var configs = Contexts.sharedInstance.ludo.configs.value;
            for (int i = 0; i < indicators.Count; i++)
            {
                indicators[i].color = i < count ? configs.timeoutIndicatorHighlight : configs.timeoutIndicatorNormal;
            }
        }
    }
}
