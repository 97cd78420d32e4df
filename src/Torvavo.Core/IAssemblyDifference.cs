/*
 * Result of comparing two versions of one assembly: identifying text, version text, a churn
 * percentage, and collections of added, obsolete, changed and removed types filled through Added,
 * Obsolete, Changed and Removed. It can be saved to a file or a writer.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    public interface IAssemblyDifference : IFlattenToXml
    {
        string SummaryIdentifier { get; set; }
        string SummaryName { get; set; }

        string Identifier { get; set; }
        string Name { get; set; }
        string FromVersion { get; set; }
        string ToVersion { get; set; }
        /// <summary>
        /// The builder checks this after walking to decide whether to keep the difference and
        /// compute its churn.
        /// </summary>
        bool HasAnyChanges { get; }
        int PercentChurn { get; set; }

        Collection<TypeName> AddedTypes { get; }
        Collection<ObsoleteTypeDifference> ObsoleteTypes { get; }
        Collection<TypeNameReference> ChangedTypes { get; }
        Collection<ITypeDifference> ChangeDetails { get; }
        Collection<TypeName> RemovedTypes { get; }

        void Added(TypeName typeName);
        void Obsolete(TypeName typeName, string message);
        void Changed(ITypeDifference difference);
        void Removed(TypeName typeName);

        void SaveTo(string fileName);
        void SaveTo(TextWriter writer);
    }
}
