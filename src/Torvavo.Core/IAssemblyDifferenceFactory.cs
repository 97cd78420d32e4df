/*
 * Creates the difference record for an old and a new introspected assembly.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    public interface IAssemblyDifferenceFactory
    {
        IAssemblyDifference Create(IntrospectedAssembly fromVersion, IntrospectedAssembly toVersion);
    }
}
