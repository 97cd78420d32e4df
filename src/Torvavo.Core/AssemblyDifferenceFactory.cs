using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    /// <summary>
    /// Names the difference after the assembly and takes the two assembly versions.
    /// </summary>
    public class AssemblyDifferenceFactory : IAssemblyDifferenceFactory
    {
        public IAssemblyDifference Create(IntrospectedAssembly fromVersion, IntrospectedAssembly toVersion)
        {
            return new AssemblyDifference()
            {
                Name = fromVersion.Name,
                FromVersion = fromVersion.Version.ToString(),
                ToVersion = toVersion.Version.ToString()
            };
        }
    }
}
