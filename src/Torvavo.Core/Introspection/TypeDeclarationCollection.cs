/*
 * Compares this collection with another sequence of type declarations by type name alone. It
 * reports the names found in both, or only in this one, as sorted lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    public class TypeDeclarationCollection : Collection<ITypeDeclaration> {
        public ICollection<TypeName> InCommonWith( IEnumerable<ITypeDeclaration> other ) {
            if ( other == null ) throw new ArgumentNullException( "other" );

            // Intersect yields distinct elements taken from this collection, so a name repeated
            // here is reported once.
            var commonValues = this.Intersect( other, new TypeDeclarationNameComparer() );
            var result = new List<TypeName>();
            if ( commonValues.Any() ) {
                foreach ( ITypeDeclaration item in commonValues ) {
                    result.Add( item.TypeName );
                }
            }
            // Orders by TypeName's own comparison, so the result does not depend on the input
            // order.
            result.Sort();
            return result;
        }

        public ICollection<TypeName> DifferencesFrom( IEnumerable<ITypeDeclaration> other ) {
            if ( other == null ) throw new ArgumentNullException( "other" );

            // Names found only in other are not reported; call it in both directions for a full
            // difference.
            var differences = this.Except( other, new TypeDeclarationNameComparer() );
            var result = new List<TypeName>();
            if ( differences.Any() ) {
                foreach ( ITypeDeclaration item in differences ) {
                    result.Add( item.TypeName );
                }
            }
            result.Sort();
            return result;
        }
    }
}
