/*
 * Treats two methods as equal when their names match ordinally, ignoring case, so overloads that
 * share a name count as one; parameters and return types are not compared.
 */
using System;
using System.Collections.Generic;

namespace Torvavo.Core.Introspection {
    sealed class MethodNameEqualityComparer : IEqualityComparer<MethodDeclaration> {
        public bool Equals( MethodDeclaration x, MethodDeclaration y ) {
            return string.Compare( x.Name, y.Name, StringComparison.OrdinalIgnoreCase ) == 0;
        }

        public int GetHashCode( MethodDeclaration obj ) {
            return obj.Name.GetHashCode();
        }
    }
}
