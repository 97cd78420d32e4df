/*
 * Diffs the interface lists of two reference type versions, reporting interfaces only in the first
 * as removed and those only in the second as added.
 */
using System.Linq;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public abstract class CheckReferenceTypeInterfaceChanges
	{
		/// <summary>
		/// Except yields distinct elements, so a repeated interface is reported once.
		/// </summary>
		public void Validate(ReferenceTypeDeclaration first, ReferenceTypeDeclaration second, ITypeDifference typeDifference)
		{
			// Compute the removed elements
			var removedInterfaces = first.Interfaces
				.Except(second.Interfaces)
				.ToList();

			// Any removed interfaces?
			if (removedInterfaces.Any())
			{
				typeDifference.InterfacesRemoved(removedInterfaces);
			}

			// Compute the added elements
			var addedInterfaces = second.Interfaces
				.Except(first.Interfaces)
				.ToList();

			// Any added interfaces?
			if (addedInterfaces.Any())
			{
				typeDifference.InterfacesAdded(addedInterfaces);
			}
		}
	}
}
