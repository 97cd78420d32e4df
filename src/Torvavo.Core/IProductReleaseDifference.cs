/*
 * Release-wide comparison result. It holds version text, a churn percentage, and the assemblies
 * added, changed or removed through Added, Changed and Removed. Assemblies can be looked up by
 * name, and the result can be written out as XML, to a file or to a writer.
 */
using System.Collections.ObjectModel;
using System.IO;

namespace Torvavo.Core
{
    public interface IProductReleaseDifference : IFlattenToXml
    {
        string Identifier { get; set; }
        string Name { get; set; }
        string FromVersion { get; set; }
        string ToVersion { get; set; }
        int PercentChurn { get; set; }

        Collection<ProductAssembly> AddedAssemblies { get; }
        Collection<ProductAssembly> ChangedAssemblies { get; }
        Collection<ProductAssembly> RemovedAssemblies { get; }

        void Added(ProductAssembly assembly);
        void Changed(ProductAssembly assembly);
        void Removed(ProductAssembly assembly);

        ProductAssembly FindAssembly(string assemblyName);

        void SaveTo(string fileName);
        void SaveTo(TextWriter writer);
    }
}
