/*
 * Abstract base for callable members such as events; it adds a declaring type and a protected flag
 * to TypeMember, and the one-argument constructor leaves these null and false.
 */
namespace Torvavo.Core.Introspection {
    public abstract class FunctionMember : TypeMember {
        #region Construction
        protected FunctionMember( TypeName typeName ) : base( typeName ) { }
        protected FunctionMember( TypeName typeName, ObsoleteMarker obsolete, TypeName declaringType ) : base( typeName, obsolete ) {
            this.DeclaringType = declaringType;
        }
        #endregion
        public TypeName DeclaringType { get; set; }
        public bool IsProtected { get; set; }
    }
}
