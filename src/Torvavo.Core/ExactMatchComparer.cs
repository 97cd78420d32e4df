/*
 * Equality comparer that defers entirely to ExactMatchFor.
 */
using System.Collections.Generic;

namespace Torvavo.Core
{
    internal sealed class ExactMatchComparer<T> : IEqualityComparer<T>
        where T : IExactlyMatch<T>
    {
        #region IEqualityComparer<T> Members

        public bool Equals(T first, T second)
        {
            return first.ExactMatchFor(second);
        }

        /// <summary>
        /// A constant hash puts every item in one bucket, so ExactMatchFor alone decides and
        /// lookups become linear.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return 1;
        }

        #endregion
    }
}
