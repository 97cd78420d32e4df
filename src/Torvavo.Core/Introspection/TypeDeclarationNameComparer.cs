/*
 * Equates type declarations whose TypeNames compare equal, and is used by
 * TypeDeclarationCollection's set operations. The reference checks make two nulls equal and one
 * null unequal.
 */
using System;
using System.Collections.Generic;

namespace Torvavo.Core.Introspection {
    public class TypeDeclarationNameComparer : IEqualityComparer<ITypeDeclaration> {
        public bool Equals( ITypeDeclaration x, ITypeDeclaration y ) {            
            if ( object.ReferenceEquals( x, y ) ) return true;
            if ( object.ReferenceEquals( x, null ) || object.ReferenceEquals( y, null ) ) return false;
            return x.TypeName.CompareTo( y.TypeName ) == 0;
        }

        public int GetHashCode( ITypeDeclaration obj ) {
            return obj.TypeName.GetHashCode();
        }
    }
}
