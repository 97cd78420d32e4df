/*
 * Reports property changes between two versions of a class: first each obsolete property found in
 * the first version, then each property the matcher finds removed.
 */
using System.Collections.ObjectModel;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class CheckClassProperties : IValidateClassRule
	{
		public void Validate(ClassDeclaration first, ClassDeclaration second, ITypeDifference typeDifference)
		{
			// When both versions have no properties, nothing can be obsolete or removed, so it
			// returns before calling the matcher.
			if (first.Properties.Count == 0
				&& second.Properties.Count == 0)
			{
				return;
			}

			Collection<MemberObsoleteChange> obsoleteProperties = TypeMemberMatcher.FindObsoleteMembers(
				first.Properties);
			foreach (MemberObsoleteChange property in obsoleteProperties)
			{
				typeDifference.PropertyObsolete(property);
			}

			Collection<MemberRemovedChange> removedProperties = TypeMemberMatcher.FindRemovedMembers(
				second.Properties,
				first.Properties);
			foreach (MemberRemovedChange property in removedProperties)
			{
				typeDifference.PropertyRemoved(property);
			}
		}
	}
}
