using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
	/// <summary>
	/// Factory interface for the creation of type differences.
	/// </summary>
	public interface ITypeDifferenceFactory
	{
		/// <summary>
		/// Creates a strategy implementation of ITypeDifference based on the
		/// declaration object.
		/// </summary>
		/// <param name="declaration">Declaration instance object provided, subsequently analysed by Create and allocates
		/// an instance of the discovered implementing ITypeDifference.</param>
		/// <returns>Composite interface object providing generalisations of common specific type declarations.</returns>
		ITypeDifference Create(ITypeDeclaration declaration);
	}
}
