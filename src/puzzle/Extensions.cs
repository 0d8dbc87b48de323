/*
 * Small helpers for colours, layers and collections used across the puzzle code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace puzzle
{
    public static class Extensions
    {
        /// <summary>
        /// Color is a struct, so this changes a copy and the caller's colour stays as it was.
        /// </summary>
        public static Color WithAlpha(this Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }

        public static int GetMask(this Layer layer)
        {
            // Returns the layer index for the enum's name, not a bit mask; a name with no matching
            // layer gives -1.
            return LayerMask.NameToLayer(layer.ToString());
        }

        public static T GetRandom<T>(this IEnumerable<T> enumerable)
        {
            var list = enumerable.ToList();
            // An empty sequence gives Range(0, 0) = 0, and indexing the empty list then throws.
            return list[Random.Range(0, list.Count)];
        }

        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var ob in enumerable) action?.Invoke(ob);
        }

        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<int, T> action)
        {
            var index = 0;
            foreach (var item in enumerable)
            {
                action?.Invoke(index, item);
                index++;
            }
        }

        /// <summary>
        /// True when every element of items appears in the source, however often it appears; an
        /// empty items gives true.
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> enumerable, IEnumerable<T> items)
        {
            var listOfItems = enumerable.ToList();
            foreach (var item in items)
            {
                if (!listOfItems.Contains(item)) return false;
            }

            return true;
        }

        public static bool HasSameElementsSameNumber<T>(this IEnumerable<T> enumerable, IEnumerable<T> items)
        {
            var listOfItems = enumerable.ToList();
            var comItems = items.ToList();
            // The i--, i++ pair leaves i at 0, and each pass removes the matched element, so the
            // loop walks the list from the front until it empties. For example, [a, a, b] against
            // [a, b, a] matches, while [a, a] against [a, b] fails on the second a.
            for (int i = 0; i < listOfItems.Count; i--, i++)
            {
                var index = comItems.IndexOf(listOfItems[i]);
                if (index == -1) return false;

                comItems.RemoveAt(index);
                listOfItems.RemoveAt(i);
            }

            // Anything left in items means it held more elements than the source.
            return comItems.Count == 0;
        }
    }
}
