/*
 * Collects one assembly's findings into a private list per kind and writes them out as XML.
 * Findings arrive through Added, Obsolete, Changed and Removed. The list-backed properties hand
 * out new collections over those lists for the serializer, while ChangeDetails exposes the live
 * details collection. Changed copies Name, FromVersion and ToVersion onto each difference as it
 * arrives, so these must be set before the first call, as AssemblyDifferenceFactory does.
 * SaveTo(string) and ToXml both go through the TextWriter overload.
 */
namespace Torvavo.Core
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Torvavo.Core.Introspection;

    /// <summary>
    /// Describes the difference between two versions of one assembly: the types added, removed,
    /// made obsolete and changed, with the details of each changed type.
    /// </summary>
    /// <remarks>
    /// Like <see cref="ProductReleaseDifference"/>, an empty list reads as null so that the XML leaves
    /// it out.
    /// </remarks>
    [XmlRoot("AssemblyDifference")]
    public class AssemblyDifference : IAssemblyDifference
    {
        /// <summary>
        /// Starts out holding a fresh guid until Identifier is assigned.
        /// </summary>
        private Identifier ident = new Identifier();
        private List<TypeName> added = new List<TypeName>();
        private List<ObsoleteTypeDifference> obsolete = new List<ObsoleteTypeDifference>();
        private List<TypeNameReference> changed = new List<TypeNameReference>();
        private List<TypeName> removed = new List<TypeName>();
        private Collection<ITypeDifference> details = new Collection<ITypeDifference>();

        [XmlAttribute("SummaryID")]
        public string SummaryIdentifier { get; set; }

        [XmlAttribute("SummaryName")]
        public string SummaryName { get; set; }

        [XmlAttribute("ID")]
        public string Identifier
        {
            get { return ident.Value; }
            // Setting Identifier swaps in a new Identifier holding the text exactly as given, null
            // included.
            set { ident = new Identifier(value); }
        }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("From")]
        public string FromVersion { get; set; }

        [XmlAttribute("To")]
        public string ToVersion { get; set; }

        /// <summary>
        /// With no XML attribute mark, the serializer writes this as a child element rather than as
        /// an attribute.
        /// </summary>
        public int PercentChurn { get; set; }

        [XmlIgnore]
        public bool HasAnyChanges
        {
            // A call to Changed fills both changed and details, so checking changed alone is
            // enough to catch changed types.
            get { return added.Any() || obsolete.Any() || changed.Any() || removed.Any(); }
        }

        [XmlArray("AddedTypes", IsNullable = false)]
        [XmlArrayItem("Type", typeof(TypeName))]
        public Collection<TypeName> AddedTypes
        {
            // Each call wraps the current list in a new collection, or gives null when the list is
            // empty.
            get { return added.Any() ? new Collection<TypeName>(added) : null; }
        }

        [XmlArray("ObsoleteTypes", IsNullable = false)]
        [XmlArrayItem("Type", typeof(ObsoleteTypeDifference))]
        public Collection<ObsoleteTypeDifference> ObsoleteTypes
        {
            get { return obsolete.Any() ? new Collection<ObsoleteTypeDifference>(obsolete) : null; }
        }

        [XmlArray("ChangedTypes", IsNullable = false)]
        [XmlArrayItem("Type", typeof(TypeNameReference))]
        public Collection<TypeNameReference> ChangedTypes
        {
            get { return changed.Any() ? new Collection<TypeNameReference>(changed) : null; }
        }

        /// <summary>
        /// Never null; each entry has a page of its own, so it is not part of this XML.
        /// </summary>
        [XmlIgnore]
        public Collection<ITypeDifference> ChangeDetails
        {
            get { return details; }
        }

        [XmlArray("RemovedTypes", IsNullable = false)]
        [XmlArrayItem("Type", typeof(TypeName))]
        public Collection<TypeName> RemovedTypes
        {
            get { return removed.Any() ? new Collection<TypeName>(removed) : null; }
        }

        public void Added(TypeName typeName)
        {
            added.Add(typeName);
        }

        public void Obsolete(TypeName typeName, string message)
        {
            obsolete.Add(new ObsoleteTypeDifference(typeName, message));
        }

        /// <summary>
        /// Lists the type by name and keeps its details; the type is stamped with this assembly's
        /// name and versions.
        /// </summary>
        public void Changed(ITypeDifference difference)
        {
            difference.AssemblyName = Name;
            difference.FromVersion = FromVersion;
            difference.ToVersion = ToVersion;

            // Only the name, namespace and identifier go into the XML list; the full difference
            // stays in details.
            changed.Add(new TypeNameReference(difference.Name, difference.NamespaceName, difference.Identifier));
            details.Add(difference);
        }

        public void Removed(TypeName typeName)
        {
            removed.Add(typeName);
        }

        public void SaveTo(string fileName)
        {
            // The file is overwritten if it exists, and the writer is closed even when
            // serialization throws.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                SaveTo(writer);
            }
        }

        public void SaveTo(TextWriter writer)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(AssemblyDifference));
            serializer.Serialize(writer, this);
        }

        public string ToXml()
        {
            // With a StringWriter the XML declaration states utf-16, whatever encoding the text is
            // later saved in.
            using (StringWriter writer = new StringWriter())
            {
                SaveTo(writer);
                // The text is read before the using block disposes the writer.
                return writer.ToString();
            }
        }
    }
}
