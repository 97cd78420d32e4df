/*
 * Files each declaration's type name under its namespace, grouping names by namespace.
 */
namespace Torvavo.Core.Introspection
{
    class NamespaceTypeNameDictionary : ContainerContentDictionary<string, TypeName>
    {

        public void Add(ITypeDeclaration typeDeclaration)
        {
            Add(typeDeclaration.TypeName.Namespace, typeDeclaration.TypeName);
        }
    }
}
