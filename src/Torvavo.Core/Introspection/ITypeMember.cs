namespace Torvavo.Core.Introspection
{
	/// <summary>
	/// Declares a member or indexer of a type construct.
	/// </summary>
	public interface ITypeMember
	{
		/// <summary>
		/// Shared by all members and indexers, so obsolete checks can treat every member kind the
		/// same way.
		/// </summary>
		TypeName TypeName { get; }

		bool IsObsolete { get; }
		string ObsoleteReason { get; }
	}
}
