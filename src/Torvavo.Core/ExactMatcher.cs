using System.Collections.Generic;
using System.Linq;
namespace Torvavo.Core {
/// <summary>
/// Extension helpers for collections of items that support exact matching.
/// </summary>
public static class ExactMatcher {
        /// <summary>
        /// Returns true on the first item whose ExactMatchFor accepts the candidate; an empty
        /// collection gives false.
        /// </summary>
        public static bool ContainsExactMatch<T>( this IEnumerable<T> collection, T matchCandidate ) where T : IExactlyMatch<T> {
            return collection.Contains( matchCandidate, new ExactMatchComparer<T>() );
        }
}
}
