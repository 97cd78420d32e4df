/*
 * Describes the difference found for one type: names and identifiers for the summary, assembly,
 * namespace and type, the version pair compared, the type's source definition, and recorded
 * changes.
 */
namespace Torvavo.Core
{
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;
	using System.Xml.XPath;
    using System.IO;

    /// <summary>
    /// Inherits IFlattenToXml, so a type difference can be handed to report formatters and
    /// transformations.
    /// </summary>
    public interface ITypeDifference : Torvavo.Core.IFlattenToXml
	{
		string SummaryIdentifier { get; set; }
		string SummaryName { get; set; }
		string AssemblyIdentifier { get; set; }
		string AssemblyName { get; set; }
		string Identifier { get; set; }
		string NamespaceName { get; set; }
		string Name { get; set; }
		string FromVersion { get; set; }
		string ToVersion { get; set; }

        SourceCode SourceDefinition { get; set; }

		bool HasChanged { get; }

        void SaveTo(string fileName);
        void SaveTo(TextWriter writer);

        /// <summary>
        /// Records a change either as a prepared IDiscoveredTypeChange or as a reason plus the code
        /// involved, optionally with a message.
        /// </summary>
        void IdentifiedChange(IDiscoveredTypeChange change);
		void IdentifiedChange(TypeChangeReason reason, ISourceCodeProvider code);
		void IdentifiedChange(TypeChangeReason reason, ISourceCodeProvider code, string message);
	}
}
