/*
 * Contract for finding rule plugins, given a rule plugin repository, returning an integer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Torvavo.Core.Rules
{
    public interface IRulePluginFinder
	{
        int Find(IRulePluginRepository repo);
    }

}
