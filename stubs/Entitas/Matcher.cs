// Small working replacement for the Entitas ECS library, written from its callers.
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    // Matches entities that have all (AllOf) or any (AnyOf) of its component indices. Two matchers
    // are equal when their kind and index sets are equal, so a context caches one group per matcher.
    public class Matcher<TEntity> : IAllOfMatcher<TEntity>, IAnyOfMatcher<TEntity> where TEntity : class, IEntity {

        readonly bool _anyOf;

        public int[] indices { get; }
        public string[] componentNames { get; set; }

        Matcher(bool anyOf, IEnumerable<int> indices) {
            _anyOf = anyOf;
            this.indices = indices.Distinct().OrderBy(i => i).ToArray();
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) { return new Matcher<TEntity>(false, indices); }
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) { return Merge(false, matchers); }
        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) { return new Matcher<TEntity>(true, indices); }
        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) { return Merge(true, matchers); }

        /// <summary>
        /// Every index of each passed matcher is merged; Entitas instead throws a MatcherException
        /// when a passed matcher holds other than one index.
        /// </summary>
        static Matcher<TEntity> Merge(bool anyOf, IMatcher<TEntity>[] matchers) {
            var matcher = new Matcher<TEntity>(anyOf, matchers.SelectMany(m => m.indices));
            matcher.componentNames = matchers.OfType<Matcher<TEntity>>()
                .Select(m => m.componentNames).FirstOrDefault(n => n != null);
            return matcher;
        }

        public bool Matches(TEntity entity) {
            foreach (var i in indices) {
                if (entity.HasComponent(i) == _anyOf) return _anyOf;
            }
            return !_anyOf;
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null && other._anyOf == _anyOf && other.indices.SequenceEqual(indices);
        }

        public override int GetHashCode() {
            int hash = _anyOf ? 17 : 31;
            foreach (var i in indices) hash = hash * 397 ^ i;
            return hash;
        }

        public override string ToString() {
            var names = indices.Select(i => componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString());
            return (_anyOf ? "AnyOf(" : "AllOf(") + string.Join(", ", names) + ")";
        }
    }

    /// <summary>
    /// Holds only the matcher; the Entitas TriggerOnEvent also carries a GroupEvent, which Added
    /// sets to Added.
    /// </summary>
    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
        public readonly IMatcher<TEntity> matcher;

        public TriggerOnEvent(IMatcher<TEntity> matcher) {
            this.matcher = matcher;
        }
    }

    public static class TriggerOnEventMatcherExtension {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher);
        }
    }
}
