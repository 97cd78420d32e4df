/*
 * Reports an inheritance change when a class that had a base type either switches to a different
 * one or no longer derives from any.
 */
using System;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckClassSuperClass : IValidateClassRule
	{
		public void Validate(ClassDeclaration first, ClassDeclaration second, ITypeDifference typeDifference)
		{
			// Nothing is reported when the first version has no base type, even if the second
			// gains one.
			if (first.IsSubclass)
			{
				if (second.IsSubclass)
				{
					if (first.BaseType != second.BaseType)
					{
						typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.TypeInheritance, first.BaseType, second.BaseType, String.Format(
							"{0} has changed inheritance from {1} to {2}",
							first.TypeName.Name,
							first.BaseType.Name,
							second.BaseType.Name)));
					}
				}
				else
				{
					typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.TypeInheritance, first.BaseType, null, String.Format(
						"{0} is no longer derived from {1}",
						first.TypeName.Name,
						first.BaseType.Name)));
				}
			}
		}
	}
}
