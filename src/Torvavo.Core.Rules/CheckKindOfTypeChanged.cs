/*
 * Compares the kind of a type across two releases and reports a TypeTaxonomy change when the two
 * declarations do not match. The three four-argument overloads, one for each kind of the new
 * declaration, ignore the project and pass straight to the three-argument check.
 */
using System;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckKindOfTypeChanged : IValidateTypeRule
	{
		public void Validate(ITypeDeclaration first, ClassDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			Validate(first, second, typeDifference);
		}

		public void Validate(ITypeDeclaration first, InterfaceDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			Validate(first, second, typeDifference);
		}

		public void Validate(ITypeDeclaration first, EnumTypeDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			Validate(first, second, typeDifference);
		}

		/// <summary>
		/// The whole check depends on MatchesType; type names are not compared here.
		/// </summary>
		public void Validate(ITypeDeclaration first, ITypeDeclaration second, ITypeDifference typeDifference)
		{
			if (!first.MatchesType(second))
			{
				// The change is filed under the new type's name, while the message names the old
				// one.
				typeDifference.IdentifiedChange(TypeChangeReason.TypeTaxonomy, second.TypeName, String.Format(
					"{0} has changed type",
					first.TypeName.Name));
			}
		}
	}
}
