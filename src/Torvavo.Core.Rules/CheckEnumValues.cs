/*
 * Compares an enum's allowed values between two releases and reports added, removed and renumbered
 * members through typeDifference. The comparers decide what counts as a match: name ignoring case
 * plus value for additions and removals, and name alone for pairing an old member with its new
 * value. The class and interface overloads do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	/// <summary>
	/// Two members match only when their names agree ignoring case and their values are equal, so
	/// Red=1 and Red=2 differ.
	/// </summary>
	internal sealed class CompareEnumByTextAndValue : IEqualityComparer<EnumValue>
	{
		public bool Equals(EnumValue x, EnumValue y)
		{
			return (String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) == 0) && (x.Value == y.Value);
		}

		public int GetHashCode(EnumValue obj)
		{
			// The name is hashed ignoring case, as Equals compares it.
			return (StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name) ^ obj.Value.GetHashCode());
		}
	}

	internal sealed class CompareEnumByText : IEqualityComparer<EnumValue>
	{
		public bool Equals(EnumValue x, EnumValue y)
		{
			return (String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public int GetHashCode(EnumValue obj)
		{
			// Name is hashed ignoring case, as Equals compares it, so "Red" and "RED" match.
			return (StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name));
		}
	}

	internal sealed class CompareEnumByValue : IEqualityComparer<EnumValue>
	{
		public bool Equals(EnumValue x, EnumValue y)
		{
			return x.Value == y.Value;
		}

		public int GetHashCode(EnumValue obj)
		{
			return obj.Value.GetHashCode();
		}
	}

	public class CheckEnumValues : IValidateTypeRule
	{
		public void Validate(ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			// nop
		}

		public void Validate(ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
		}

		/// <summary>
		/// Reports enum members added or removed between releases, and with ReportOnChanges also
		/// reports renumbered members as changed, with their new and their old value.
		/// </summary>
		public void Validate(ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			// Enums that are now marked obsolete are skipped entirely.
			if (isNow.IsObsolete)
				return;

			EnumTypeDeclaration enumWas = was as EnumTypeDeclaration;
			if (enumWas == null)
				return;

			// A reordering alone fails this in-order check, but the set comparisons below then
			// find nothing to report.
			if (AreSequencesEqual(enumWas.AllowedValues, isNow.AllowedValues))
				return;

			IEnumerable<EnumValue> additions = null;

			if (project.ReportOnAdditions)
			{
				// The sequence is kept beyond this block, because the change pairing below reuses
				// it.
				additions = isNow.AllowedValues.Except(enumWas.AllowedValues, new CompareEnumByTextAndValue());
				if (additions != null && additions.Any())
					foreach (EnumValue a in additions)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.ValueAdded, a));
			}

			IEnumerable<EnumValue> removals = null;

			if (project.ReportOnRemovals)
			{
				removals = enumWas.AllowedValues.Except(isNow.AllowedValues, new CompareEnumByTextAndValue());
				if (removals != null && removals.Any())
					foreach (EnumValue e in removals)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.ValueRemoved, e));
			}

			// Both sequences exist only when ReportOnAdditions and ReportOnRemovals are also set,
			// so changes are paired only in that case.
			if (project.ReportOnChanges && additions != null && additions.Any() && removals != null && removals.Any())
			{
				// Tell us about changed values (value moved in the list).
				IEnumerable<EnumValue> valuesChanged = additions.Intersect(removals, new CompareEnumByText());
				// Worked case: was Red=1, now Red=2 gives the addition Red=2 and the removal
				// Red=1. Intersecting by name then yields Red=2 from the additions.
				if (valuesChanged.Any())
					foreach (EnumValue c in valuesChanged)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.ValueChanged, c, "New value"));

				// Tell us about changed values (value moved in the list).
				IEnumerable<EnumValue> valuesRemoved = removals.Intersect(additions, new CompareEnumByText());
				// Intersect returns items from its first sequence, so swapping the operands yields
				// the old entry, Red=1.
				if (valuesRemoved.Any())
					foreach (EnumValue r in valuesRemoved)
						typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.ValueChanged, r, "Old value"));
			}
		}

		private bool AreSequencesEqual(IList<EnumValue> first, IList<EnumValue> second)
		{
			// Order matters: the lists are equal only when their counts match and every position
			// passes the != test.
			bool isEqual = (first.Count == second.Count);

			if (isEqual)
			{
				for (int i = 0; i < first.Count; i++)
				{
					if (first[i] != second[i])
					{
						isEqual = false;
						break;
					}
				}
			}

			return isEqual;
		}
	}
}
