/*
 * Ludo-context component holding a single integer Value.
 */
using Entitas;

namespace Ludo
{
    [Ludo]
    public class LastDiceNumberComponent : IComponent
    {
        public int Value;
    }
}
