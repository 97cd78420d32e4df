/*
 * Contract for a type-level rule that compares an earlier declaration with the current one;
 * overloads on the current declaration's kind, whether class, interface or enum, separate each
 * case.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public interface IValidateTypeRule
	{
        void Validate(ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project);

        void Validate(ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project);

        void Validate(ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project);
    }
}
