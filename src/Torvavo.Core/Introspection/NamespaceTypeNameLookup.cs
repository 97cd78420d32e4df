/*
 * Indexes type names by their namespace string, so ContentFor lists the types added under one
 * namespace.
 */
namespace Torvavo.Core.Introspection {
    sealed class NamespaceTypeNameLookup : ContainerContentLookup<string, TypeName> {
        public void Add( ITypeDeclaration typeDeclaration ) {
            Add( typeDeclaration.TypeName.Namespace, typeDeclaration.TypeName );
        }
    }
}
