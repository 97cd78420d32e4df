using Torvavo.Core.Rules;

namespace Torvavo.Core
{
	public class AssemblyIntrospectionWalkerFactory : IWalkIntrospectedAssembliesFactory
	{
		private IRulePluginRepository repository;

		public AssemblyIntrospectionWalkerFactory (IRulePluginRepository repo)
		{
			repository = repo;
		}

		/// <summary>
		/// Each call builds a new walker holding every assembly rule the repository lists at that
		/// moment.
		/// </summary>
		public IWalkIntrospectedAssemblies Create()
		{
			IWalkIntrospectedAssemblies walker = new AssemblyIntrospectionWalker ();
			walker.AddRange (repository.AssemblyRules);

			return walker;
		}
	}
}
