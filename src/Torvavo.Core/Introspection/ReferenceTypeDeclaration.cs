/*
 * Holds the member lists shared by classes and interfaces. Each list is created empty in the
 * constructor. The Add overloads and Implementing only append, so duplicates are kept and nothing
 * is removed.
 */
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    /// <summary>
    /// A class or interface: its methods, properties, events and the interfaces it implements.
    /// </summary>
    public abstract class ReferenceTypeDeclaration : TypeDeclaration {
        /// <summary>
        /// Protected, so only the derived declaration types construct it.
        /// </summary>
        protected ReferenceTypeDeclaration( TypeName typeName, ObsoleteMarker obsolete ) : base( typeName, obsolete ) {
            this.Methods = new MethodDeclarationCollection();
            this.Properties = new PropertyDeclarationCollection();
            this.Events = new EventDeclarationCollection();
            this.Interfaces = new Collection<TypeName>();
        }

        public MethodDeclarationCollection Methods { get; private set; }
        public PropertyDeclarationCollection Properties { get; private set; }
        public EventDeclarationCollection Events { get; private set; }
        public Collection<TypeName> Interfaces { get; private set; }

        public void Add( MethodDeclaration method ) {
            this.Methods.Add( method );
        }

        public void Add( PropertyDeclaration property ) {
            this.Properties.Add( property );
        }

        public void Add( EventDeclaration e ) {
            this.Events.Add( e );
        }

        /// <summary>
        /// Each implemented interface takes one call; the names stay in the order given.
        /// </summary>
        public void Implementing( TypeName interfaceName ) {
            this.Interfaces.Add( interfaceName );
        }
    }
}
