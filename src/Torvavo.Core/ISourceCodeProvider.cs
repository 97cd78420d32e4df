/*
 * Contract for objects that can render themselves as a SourceCode value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torvavo.Core
{
	public interface ISourceCodeProvider
	{
		SourceCode ToCode();
	}
}
