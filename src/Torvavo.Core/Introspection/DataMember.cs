/*
 * Abstract base for data-holding members that adds the declaring type to TypeMember; the
 * one-argument constructor leaves DeclaringType null.
 */
namespace Torvavo.Core.Introspection {
    public abstract class DataMember : TypeMember {
        protected DataMember( TypeName typeName ) : base( typeName ) { }
        protected DataMember( TypeName typeName, ObsoleteMarker obsolete, TypeName declaringType ) : base( typeName, obsolete ) {
            this.DeclaringType = declaringType;
        }
        public TypeName DeclaringType { get; set; }
    }
}
