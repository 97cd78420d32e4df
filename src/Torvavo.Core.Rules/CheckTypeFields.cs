/*
 * Compares a class's fields between releases and reports obsolete, removed, added and retyped
 * fields through typeDifference, each kind behind its own project flag. TypeMemberMatcher does the
 * member matching, and this code only chooses the reason and the message. Interfaces and enums
 * have no field checks here.
 */
using System.Linq;
using Torvavo.Core;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckTypeFields : IValidateTypeRule
	{
		public void Validate(ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			// Obsolete fields are taken from the current class alone, so they are reported even
			// when the previous type was not a class.
			if (project.ReportOnObsolete)
			{
				var obsolete = TypeMemberMatcher.FindObsoleteMembers(isNow.Fields);
				foreach (var d in obsolete)
					typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.FieldObsolete, d, d.ObsoleteReason));
			}

			ClassDeclaration oldClass = was as ClassDeclaration;
			if (oldClass != null)
			{
				if (project.ReportOnRemovals)
				{
					var removals = TypeMemberMatcher.FindRemovedMembers(isNow.Fields, oldClass.Fields);
					foreach (var d in removals)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.FieldRemoved, d));
				}

				if (project.ReportOnAdditions)
				{
					var additions = TypeMemberMatcher.FindAddedMembers(isNow.Fields, oldClass.Fields);
					foreach (var a in additions)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.FieldAdded, a));
				}

				if (project.ReportOnChanges)
				{
					var matches = TypeMemberMatcher.FindMatchingMembers(isNow.Fields, oldClass.Fields);
					if (matches.Any())
					{
						foreach (var field in matches)
						{
							// Both sides are looked up by exact name, and the first hit is used. A
							// field whose type name differs, say int changed to long, is reported
							// with both declarations.
							var wasField = oldClass.Fields.Where(x => x.Name == field.Name).FirstOrDefault();
							var isNowField = isNow.Fields.Where(x => x.Name == field.Name).FirstOrDefault();
							if (wasField != null && isNowField != null)
								if (wasField.TypeName != isNowField.TypeName)
									typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.FieldChanged, wasField, isNowField, string.Format("Field changed type from {0} to {1}", wasField.TypeName, isNowField.TypeName)));
						}
					}
				}
			}
		}

		public void Validate(ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
		}

		public void Validate(ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
		}
	}
}
