/*
 * A MonoBehaviour with no members: it holds no state and runs nothing.
 */
using UnityEngine;

namespace Ludo
{
    public class DiceView : MonoBehaviour
    {
    }
}
