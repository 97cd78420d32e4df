/*
 * Holds method declarations and derives new collections from them: a name-deduplicated copy, a
 * copy narrowed to one name's overloads, and an in-place reordering by name. DistinctMethods and
 * OverloadsFor build fresh collections and leave this one unchanged, whereas Sort rewrites this
 * collection's contents.
 */
namespace Torvavo.Core.Introspection {
	using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;

	public class MethodDeclarationCollection : Collection<MethodDeclaration> {

    public MethodDeclarationCollection() { }

    public MethodDeclarationCollection( IList<MethodDeclaration> methods ) : base( methods ) { }

    /// <summary>
    /// Keeps the first member of each group that MethodNameEqualityComparer treats as equal, in
    /// original order; the scan is quadratic in the count.
    /// </summary>
    public MethodDeclarationCollection DistinctMethods {
      get {
        var methods = new MethodDeclarationCollection();

        var cmp = new MethodNameEqualityComparer();

        foreach ( var m in this ) {
          if ( !methods.Contains( m, cmp ) ) {
            methods.Add( m );
          }
        }

        return methods;
      }
    }
    
    public void Sort() {
      // ToList is needed before Clear, because OrderBy is lazy and would otherwise read from the
      // already emptied collection; OrderBy is stable, so equal names keep their prior order.
      var sorted = this.OrderBy( x => x.Name ).ToList();

      this.Clear();

      foreach ( var m in sorted ) {
        this.Add( m );
      }
    }

    public MethodDeclarationCollection OverloadsFor( string methodName ) {
      // Matches names with ordinal, case-sensitive string equality; an unknown name yields an
      // empty collection.
      var overloads = this.Where( x => x.Name == methodName ).ToList();

      return new MethodDeclarationCollection( overloads );
    }

    public MethodDeclarationCollection OverloadsFor( MethodDeclaration m ) {
      return this.OverloadsFor( m.Name );      
    }
  }

}
