using System;

namespace Torvavo.Core.Introspection
{
	/// <summary>
	/// Represents a declaration for data structure, interfaces or an enumeration.
	/// The role of the TypeDeclaration object, is to compare variations from one
	/// known released version, to another.
	/// </summary>
	public interface ITypeDeclaration : ISourceCodeProvider, IEquatable<ITypeDeclaration>
	{
		/// <summary>
		/// TypeName, Taxonomy and the obsolete fields are what MatchesType and the type rules
		/// compare across releases.
		/// </summary>
		TypeName TypeName { get; }
		/// <summary>
		/// A change here is recorded as a TypeTaxonomy change, such as a class that became an
		/// interface.
		/// </summary>
		TypeTaxonomy Taxonomy { get; }
		bool IsObsolete { get; }
		string ObsoleteReason { get; }

		/// <summary>
		/// Deterministic indication of a match between to type declarations,
		/// the declarations considerted are constructs such as class, enumerations
		/// or interfaces; excluding differences in membership, constants or values.
		/// A match would imply that the constructs compare and have an equal meaning.
		/// </summary>
		bool MatchesType(ITypeDeclaration other);
	}
}
