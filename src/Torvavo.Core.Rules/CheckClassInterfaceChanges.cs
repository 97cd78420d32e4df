/*
 * Exposes the shared interface-list comparison as a class rule, passing both class declarations
 * straight to the base check.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckClassInterfaceChanges : CheckReferenceTypeInterfaceChanges, IValidateClassRule
	{
		public void Validate(ClassDeclaration first, ClassDeclaration second, ITypeDifference typeDifference)
		{
			base.Validate(first, second, typeDifference);
		}
	}
}
