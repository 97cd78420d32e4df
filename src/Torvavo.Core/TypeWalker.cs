/*
 * Declares a walker that collects type rules and compares an earlier and a later type declaration
 * within an assembly difference, plus a factory that creates walkers.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
	public interface IWalkTypeDifferences
	{
		void Add(Rules.IValidateTypeRule rule);

		void Walk(ITypeDeclaration first, ITypeDeclaration second, IAssemblyDifference assemblyDifference, ITypeDifference typeDifference, IProductReleaseProject project);
	}

	public interface IWalkTypeDifferencesFactory
	{
		IWalkTypeDifferences Create();
	}
}
