/*
 * Contract that turns a ProductAssembly into an IntrospectedAssembly that assembly walkers can
 * compare.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Torvavo.Core.Introspection
{
    public interface IAssemblyIntrospector
	{
        IntrospectedAssembly IntrospectAssembly(ProductAssembly assembly);
	}
}
