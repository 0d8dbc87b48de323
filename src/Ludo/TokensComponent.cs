/*
 * Ludo-context component holding a list of Token objects.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    [Ludo]
    public class TokensComponent : IComponent
    {
        public List<Token> Value;
    }
}
