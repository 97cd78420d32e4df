/*
 * Reports field changes between two versions of a class: obsolete fields found in the first
 * version, then removed fields found by comparing second against first.
 */
using System.Collections.ObjectModel;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckClassFields : IValidateClassRule
	{
		public void Validate(ClassDeclaration first, ClassDeclaration second, ITypeDifference typeDifference)
		{
			// Returns early, reporting nothing, when neither version declares any fields.
			if (first.Fields.Count == 0
				&& second.Fields.Count == 0)
			{
				return;
			}

			Collection<MemberObsoleteChange> obsoleteFields = TypeMemberMatcher.FindObsoleteMembers(
				first.Fields);
			foreach (MemberObsoleteChange field in obsoleteFields)
			{
				typeDifference.FieldObsolete(field);
			}

			Collection<MemberRemovedChange> removedFields = TypeMemberMatcher.FindRemovedMembers(
				second.Fields,
				first.Fields);
			foreach (MemberRemovedChange field in removedFields)
			{
				typeDifference.FieldRemoved(field);
			}
		}
	}
}
