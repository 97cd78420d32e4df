/*
 * Compares the methods of a class or interface with those of its previous release and reports
 * obsolete, removed and added methods, each behind its own project flag. Both public overloads
 * only cast the previous declaration to ReferenceTypeDeclaration and hand it to CheckMethods. As a
 * result, a class may be compared against a previous interface, or the reverse. Enums are skipped.
 */
using Torvavo.Core;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckTypeMethods : IValidateTypeRule
	{
		public void Validate(ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			ReferenceTypeDeclaration wasType = was as ReferenceTypeDeclaration;
			if (wasType != null)
				CheckMethods(wasType, isNow, typeDifference, project);
		}

		public void Validate(ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			ReferenceTypeDeclaration wasType = was as ReferenceTypeDeclaration;
			if (wasType != null)
				CheckMethods(wasType, isNow, typeDifference, project);
		}

		public void Validate(ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
		}

		private void CheckMethods(ReferenceTypeDeclaration was, ReferenceTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			// With no methods on either side there is nothing to match, so the matcher is never
			// called.
			if (was.Methods.Count == 0 && isNow.Methods.Count == 0)
				return;

			if (project.ReportOnObsolete)
			{
				var obsolete = TypeMemberMatcher.FindObsoleteMembers(isNow.Methods);
				foreach (var d in obsolete)
					typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.MethodObsolete, d, d.ObsoleteReason));
			}

			if (project.ReportOnRemovals)
			{
				var removals = TypeMemberMatcher.FindRemovedMembers(isNow.Methods, was.Methods);
				foreach (var d in removals)
					typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.MethodRemoved, d));
			}

			if (project.ReportOnAdditions)
			{
				var additions = TypeMemberMatcher.FindAddedMembers(isNow.Methods, was.Methods);
				// An added abstract method states its abstractness in the message, while other
				// additions carry no extra text.
				foreach (var a in additions)
					if (a.IsAbstract)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.MethodAdded, a, "Abstract method added"));
					else
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.MethodAdded, a));
			}
		}
	}
}
