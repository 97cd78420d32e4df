/*
 * Applies the shared interface-list comparison as an interface rule, forwarding both interface
 * declarations unchanged to the base check.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckInterfaceInterfaceChanges : CheckReferenceTypeInterfaceChanges, IValidateInterfaceRule
	{
		public void Validate(InterfaceDeclaration first, InterfaceDeclaration second, ITypeDifference typeDifference)
		{
			base.Validate(first, second, typeDifference);
		}
	}
}
