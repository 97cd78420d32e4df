/*
 * Compares the properties of a class or interface between two releases and reports obsolete,
 * removed, added and changed properties to the type difference, each group gated by its own
 * project flag. Both reference-type Validate overloads cast the old declaration to
 * ReferenceTypeDeclaration and call CheckProperties only when that cast succeeds, so a type that
 * used to be an enum yields nothing. The enum overload does nothing. Changes are found by taking
 * the matched members, looking each one up by name in both releases, then comparing getter, setter
 * and property type.
 */
using System.Linq;
using Torvavo.Core;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckTypeProperties : IValidateTypeRule
	{
		public void Validate(ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			// The old declaration may have been either a class or an interface, so a class that
			// used to be an interface still has its properties compared.
			ReferenceTypeDeclaration wasType = was as ReferenceTypeDeclaration;
			if (wasType != null)
				CheckProperties(wasType, isNow, typeDifference, project);
		}

		public void Validate(ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			ReferenceTypeDeclaration wasType = was as ReferenceTypeDeclaration;
			if (wasType != null)
				CheckProperties(wasType, isNow, typeDifference, project);
		}

		public void Validate(ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
		}

		private void CheckProperties(ReferenceTypeDeclaration was, ReferenceTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			// Nothing to compare when neither release declares a property.
			if (was.Properties.Count == 0 && isNow.Properties.Count == 0)
				return;

			if (project.ReportOnObsolete)
			{
				// Only the new release's properties are searched for obsolete ones.
				var obsolete = TypeMemberMatcher.FindObsoleteMembers(isNow.Properties);
				// Unlike fields and methods, the obsolete reason is not passed on here.
				foreach (var d in obsolete)
					typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.PropertyObsolete, d));
			}

			if (project.ReportOnRemovals)
			{
				var removals = TypeMemberMatcher.FindRemovedMembers(isNow.Properties, was.Properties);
				foreach (var p in removals)
					typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.PropertyRemoved, p));
			}

			if (project.ReportOnAdditions)
			{
				var additions = TypeMemberMatcher.FindAddedMembers(isNow.Properties, was.Properties);
				foreach (var p in additions)
					typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.PropertyAdded, p));
			}

			if (project.ReportOnChanges)
			{
				var matches = TypeMemberMatcher.FindMatchingMembers(isNow.Properties, was.Properties);
				if (matches.Any())
				{
					foreach (var property in matches)
					{
						// Each match is looked up by case-sensitive name in both releases, and
						// FirstOrDefault takes the first of any same-named properties.
						var wasProperty = was.Properties.Where(x => x.Name == property.Name).FirstOrDefault();
						var isNowProperty = isNow.Properties.Where(x => x.Name == property.Name).FirstOrDefault();

						if (wasProperty != null && isNowProperty != null)
						{
							// Only a lost public getter or setter is reported; gaining one is not.
							if (wasProperty.HasPublicGetter && !isNowProperty.HasPublicGetter)
								typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.PropertyChanged, wasProperty, isNowProperty, "Get removed"));

							if (wasProperty.HasPublicSetter && !isNowProperty.HasPublicSetter)
								typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.PropertyChanged, wasProperty, isNowProperty, "Set removed"));

							// When the short names match but the namespaces differ, the change is
							// reported as a namespace move (for example Old.Ns.Color to
							// New.Ns.Color). Otherwise it is reported as a type change (for
							// example string to int). One property can yield up to three reports:
							// get, set and type.
							if (wasProperty.TypeName != isNowProperty.TypeName)
								if (wasProperty.TypeName.InSameNamespaceAs(isNowProperty.TypeName) == false && wasProperty.TypeName.Name == isNowProperty.TypeName.Name)
									typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.PropertyChanged, wasProperty, isNowProperty, string.Format("Property changed namespace from {0} to {1}", wasProperty.TypeName, isNowProperty.TypeName)));
								else
									typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.PropertyChanged, wasProperty, isNowProperty, string.Format("Property changed type from {0} to {1}", wasProperty.TypeName, isNowProperty.TypeName)));
						}
					}
				}
			}
		}
	}
}
