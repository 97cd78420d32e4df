/*
 * Builds a TypeDifference from a type declaration by copying its name, namespace and source code.
 * The product name, link and version come from one ApplicationVersionStamp shared by every
 * difference this factory creates.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core {

  public class TypeDifferenceFactory : ITypeDifferenceFactory {

    ApplicationVersionStamp versionStamp = new ApplicationVersionStamp();

    #region ITypeDifferenceFactory Members

    public ITypeDifference Create( ITypeDeclaration declaration )
    {
      return new TypeDifference() {
        Name = declaration.TypeName.Name,
        NamespaceName = declaration.TypeName.Namespace,
        SourceDefinition = declaration.ToCode(),
        ProductName = versionStamp.Name,
        ProductLink = versionStamp.Link,
        ProductVersion = versionStamp.Version
      };
    }

    #endregion

  }
}
