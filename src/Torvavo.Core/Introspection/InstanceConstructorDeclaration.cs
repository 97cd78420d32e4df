namespace Torvavo.Core.Introspection {
    /// <summary>
    /// A constructor, named after the type it builds and told apart from the others by its
    /// signature.
    /// </summary>
    public class InstanceConstructorDeclaration : FunctionMember {
        public InstanceConstructorDeclaration( TypeName typeName, ObsoleteMarker obsolete ) : base( typeName, obsolete, typeName ) {
            this.Signature = new Signature();
        }

        public Signature Signature { get; set; }
    }
}
