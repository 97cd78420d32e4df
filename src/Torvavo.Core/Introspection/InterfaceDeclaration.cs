/*
 * Adds nothing to ReferenceTypeDeclaration but the Interface taxonomy, which keeps MatchesType
 * from pairing it with a class.
 */
namespace Torvavo.Core.Introspection {
    public class InterfaceDeclaration : ReferenceTypeDeclaration {
        public InterfaceDeclaration( TypeName typeName, ObsoleteMarker obsolete ) : base( typeName, obsolete ) { }

        public override TypeTaxonomy Taxonomy {
            get {
                return TypeTaxonomy.Interface;
            }
        }
    }
}
