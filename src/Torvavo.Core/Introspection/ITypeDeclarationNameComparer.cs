/*
 * Treats two declarations as equal when their type names compare as zero, and hashes them by type
 * name. Set operations therefore match declarations by name alone.
 */
using System;
using System.Collections.Generic;

namespace Torvavo.Core.Introspection
{
    public class ITypeDeclarationNameComparer : IEqualityComparer<ITypeDeclaration>
    {

        public Boolean Equals(ITypeDeclaration x, ITypeDeclaration y)
        {
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }
            // Two nulls already matched above, so a single null is never equal to a declaration.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }
            return x.TypeName.CompareTo(y.TypeName) == 0;
        }

        public int GetHashCode(ITypeDeclaration obj)
        {
            return obj.TypeName.GetHashCode();
        }


    }
}
