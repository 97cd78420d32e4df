/*
 * Contract for a rule that compares two introspected assemblies, given the assembly difference and
 * the project settings.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public interface IValidateIntrospectedAssemblyRule
	{
        void Validate(IntrospectedAssembly first, IntrospectedAssembly second, IAssemblyDifference assemblyDifference, IProductReleaseProject project);
    }

}
