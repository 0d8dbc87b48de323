/*
 * Gives the outer circle one of five fixed colours, chosen at random when the scene starts.
 */
using UnityEngine;

namespace TapEmFast
{
    public class changecolor : MonoBehaviour
    {
        public SpriteRenderer outerCircle;

        Color[] colors = new Color[5];
        void Start()
        {
            colors[0] = new Color(0.858f, 0.380f, 0.654f, 1);
            colors[1] = new Color(0.678f, 0.376f, 0.858f, 1);
            colors[2] = new Color(0.501f, 0.584f, 0.905f, 1);
            colors[3] = new Color(0.498f, 0.862f, 0.905f, 1);
            colors[4] = new Color(0.858f, 0.898f, 0.505f, 1);


            // The int overload of Random.Range excludes the upper bound, giving an index from 0 to
            // 4.
            outerCircle.color = colors[UnityEngine.Random.Range(0, colors.Length)];

        }
    }
}
