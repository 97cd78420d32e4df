/*
 * Compares enum values by name, ignoring letter case, so sets and dictionaries treat names that
 * differ only in case as the same value.
 */
using Torvavo.Core.Introspection;
using System;
using System.Collections.Generic;

namespace Torvavo.Core.Rules
{
    internal sealed class EnumComparer : IEqualityComparer<EnumValue>
    {
        public bool Equals(EnumValue x, EnumValue y)
        {
            // Ordinal comparison skips culture rules, so "Red" and "RED" match.
            return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public int GetHashCode(EnumValue obj)
        {
            // Ignores case as Equals does.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
        }
    }
}
