/*
 * Keeps type-level and assembly-level validation rules in separate collections, with an Add
 * overload for each kind of rule.
 */
using Torvavo.Core.Introspection;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Rules
{
	public interface IRulePluginRepository
	{
        Collection<IValidateTypeRule> TypeRules { get; }

        Collection<IValidateIntrospectedAssemblyRule> AssemblyRules { get; }

        void Add(IValidateIntrospectedAssemblyRule rule);

		void Add(IValidateTypeRule rule);
	}
}
