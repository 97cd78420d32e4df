using System;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckKindOfTypeChanged : IValidateTypeRule
	{
		/// <summary>
		/// The whole check depends on MatchesType; type names are not compared here.
		/// </summary>
		public void Validate(ITypeDeclaration first, ITypeDeclaration second, ITypeDifference typeDifference)
		{
			if (!first.MatchesType(second))
			{
				String.Format(
					"{0} has changed type",
					first.TypeName.Name);
			}
		}
	}
}
