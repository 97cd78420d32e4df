/*
 * Builds a type-difference walker and registers on it each type rule the plugin repository
 * supplies, in the order it yields them.
 */
using Torvavo.Core.Rules;

namespace Torvavo.Core
{
	public class TypeDifferenceWalkerFactory : IWalkTypeDifferencesFactory
	{
		private IRulePluginRepository repository;

		public TypeDifferenceWalkerFactory (IRulePluginRepository repo)
		{
			repository = repo;
		}

		public IWalkTypeDifferences Create()
		{
			// Each call returns a fresh walker and reads the repository's rules anew.
			IWalkTypeDifferences walker = new TypeDifferenceWalker ();
			foreach (IValidateTypeRule rule in repository.TypeRules)
			{
				walker.Add (rule);
			}

			return walker;
		}
	}
}
