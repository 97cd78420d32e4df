/*
 * Models an enum whose values are kept in the order Add receives them; its taxonomy is always
 * Enum.
 */
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    /// <summary>
    /// An enum and its values, in declaration order.
    /// </summary>
    public class EnumTypeDeclaration : TypeDeclaration {
        public EnumTypeDeclaration( TypeName typeName, ObsoleteMarker obsolete ) : base( typeName, obsolete ) {
            this.AllowedValues = new Collection<EnumValue>();
        }

        public override TypeTaxonomy Taxonomy {
            get {
                return TypeTaxonomy.Enum;
            }
        }

        public Collection<EnumValue> AllowedValues { get; private set; }

        /// <summary>
        /// Add does no checking, so a repeated name or value is stored again.
        /// </summary>
        public void Add( string name, long value ) {
            this.AllowedValues.Add( new EnumValue( name, value ) );
        }
    }
}
