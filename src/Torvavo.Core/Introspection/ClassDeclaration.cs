/*
 * Models a class for introspection. The field and constructor lists are created empty when the
 * object is built, so Add never meets a null list. The base type is set only through DerivedFrom;
 * methods, properties, events and interfaces come from ReferenceTypeDeclaration.
 */
namespace Torvavo.Core.Introspection {
    /// <summary>
    /// A class or struct: adds fields, constructors, its modifiers and its base class.
    /// </summary>
    public class ClassDeclaration : ReferenceTypeDeclaration {
        public ClassDeclaration( TypeName typeName, ObsoleteMarker obsolete ) : base( typeName, obsolete ) {
            this.Fields = new FieldDeclarationCollection();
            this.Constructors = new InstanceConstructorDeclarationCollection();
        }

        public override TypeTaxonomy Taxonomy {
            get {
                // Every instance reports Class, so MatchesType treats a class and an interface
                // with the same TypeName as different types.
                return TypeTaxonomy.Class;
            }
        }

        public FieldDeclarationCollection Fields { get; private set; }
        public InstanceConstructorDeclarationCollection Constructors { get; private set; }
        public bool IsAbstract { get; set; }
        public bool IsSealed { get; set; }

        /// <summary>
        /// Null when the class derives from nothing but System.Object.
        /// </summary>
        public TypeName BaseType { get; private set; }

        public bool IsSubclass {
            get {
                // IsSubclass stays false until DerivedFrom gets a non-null name; passing null
                // makes it false again.
                return this.BaseType != null;
            }
        }

        public void DerivedFrom( TypeName baseType ) {
            this.BaseType = baseType;
        }

        public void Add( FieldDeclaration field ) {
            this.Fields.Add( field );
        }

        public void Add( InstanceConstructorDeclaration constructor ) {
            this.Constructors.Add( constructor );
        }
    }
}
