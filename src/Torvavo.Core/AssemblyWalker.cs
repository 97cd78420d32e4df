/*
 * Declares a walker that gathers assembly rules through Add or AddRange, then compares two
 * introspected assemblies in Walk using a type walker, an assembly difference and project
 * settings, plus a factory that creates walkers.
 */
using Torvavo.Core.Introspection;
using System.Collections.Generic;

namespace Torvavo.Core
{
	public interface IWalkIntrospectedAssemblies
	{
		void Add(Rules.IValidateIntrospectedAssemblyRule rule);

		void AddRange(IEnumerable<Torvavo.Core.Rules.IValidateIntrospectedAssemblyRule> rules);

		void Walk(IntrospectedAssembly first, IntrospectedAssembly second, IWalkTypeDifferences typeWalker, IAssemblyDifference assemblyDifference, IProductReleaseProject project);
	}

	public interface IWalkIntrospectedAssembliesFactory
	{
		IWalkIntrospectedAssemblies Create();
	}

}
