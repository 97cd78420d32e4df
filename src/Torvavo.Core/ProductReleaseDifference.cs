namespace Torvavo.Core
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the difference between one release and another in addition to some metadata about the difference.
    /// </summary>
    /// <remarks>
    /// This class is a data holder which is persisted to disk and can be hydrated from the persisted format.
    /// Additional sets of difference calculations are expected to be performed on this class e.g. to calculate
    /// the difference for public interfaces or types. This is expected to use a collaborator which modifies the state
    /// of the underlying collections directly: it is anticipated that this is then external process which writes to this class.
    /// </remarks>
    [XmlRoot("ReleaseDifference")]
    public class ProductReleaseDifference : IProductReleaseDifference, IFlattenToXml
    {
        /// <summary>
        /// The collections start empty, so Added, Changed and Removed can be called at once on a
        /// new or deserialized instance.
        /// </summary>
        private Identifier ident = new Identifier();
        private List<ProductAssembly> added = new List<ProductAssembly>();
        private List<ProductAssembly> changed = new List<ProductAssembly>();
        private List<ProductAssembly> removed = new List<ProductAssembly>();

        /// <summary>
        /// Gets or sets the identifier of the difference.
        /// </summary>
        [XmlAttribute("ID")]
        public string Identifier
        {
            get 
            {
                return ident.Value;
            }

            set
            {
                // Every set replaces the Identifier object; the getter returns whatever Value that
                // object exposes.
                ident = new Identifier(value);
            }
        }

        /// <summary>
        /// Gets or sets the friendly name of the product.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the version of the product from which this difference will be computed.
        /// </summary>
        [XmlAttribute("From")]
        public string FromVersion { get; set; }

        /// <summary>
        /// Gets or sets the version of the product to which this difference will be computed.
        /// </summary>
        [XmlAttribute("To")]
        public string ToVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of the product reading this XML.
        /// </summary>
        [XmlAttribute("ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the link for the product reading this XML.
        /// </summary>
        [XmlAttribute("ProductLink")]
        public string ProductLink { get; set; }

        /// <summary>
        /// Gets or sets the version of the product reading this XML.
        /// </summary>
        [XmlAttribute("ProductVersion")]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Gets or sets the percentage change between the two releases.
        /// </summary>
        public int PercentChurn { get; set; }

        /// <summary>
        /// Gets assemblies added between the versions.
        /// </summary>
        [XmlArrayItem("Assembly", typeof(ProductAssembly))]
        [XmlArray("AddedAssemblies", IsNullable = false)]
        public Collection<ProductAssembly> AddedAssemblies
        {
            get
            {
                // This returns a wrapper over the live list. There is no setter, so
                // deserialization fills the list through this wrapper.
                return new Collection<ProductAssembly>(added);
            }
        }

        /// <summary>
        /// The serializer leaves out the whole element, instead of writing an empty one, when no
        /// assembly was added; the same holds for changed and removed assemblies.
        /// </summary>
        public bool ShouldSerializeAddedAssemblies()
        {
            return added.Any();
        }

        /// <summary>
        /// Gets the assemblies changes between the two versions.
        /// </summary>
        [XmlArray("ChangedAssemblies", IsNullable = false)]
        [XmlArrayItem("Assembly", typeof(ProductAssembly))]
        public Collection<ProductAssembly> ChangedAssemblies
        {
            get
            {
                return new Collection<ProductAssembly>(changed);
            }
        }

        public bool ShouldSerializeChangedAssemblies()
        {
            return changed.Any();
        }

        /// <summary>
        /// Gets the assemblies removed betwen the two versions.
        /// </summary>
        [XmlArray("RemovedAssemblies", IsNullable = false)]
        [XmlArrayItem("Assembly", typeof(ProductAssembly))]
        public Collection<ProductAssembly> RemovedAssemblies
        {
            get
            {
                return new Collection<ProductAssembly>(removed);
            }
        }

        public bool ShouldSerializeRemovedAssemblies()
        {
            return removed.Any();
        }

        /// <summary>
        /// Note that an assembly has been added.
        /// </summary>
        /// <param name="assembly"></param>
        public void Added(ProductAssembly assembly)
        {
            added.Add(assembly);
        }

        /// <summary>
        /// Note that the assembly has changed.
        /// </summary>
        /// <param name="assembly"></param>
        public void Changed(ProductAssembly assembly)
        {
            changed.Add(assembly);
        }

        /// <summary>
        /// Note that the assembly has been removed.
        /// </summary>
        /// <param name="assembly"></param>
        public void Removed(ProductAssembly assembly)
        {
            removed.Add(assembly);
        }

        /// <summary>
        /// Find an assembly by its name.
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        public ProductAssembly FindAssembly(string assemblyName)
        {
            ProductAssembly assembly = null;

            // The search order is added, then removed, then changed. A name present in several
            // lists resolves to the first found, and matching is exact and case-sensitive.
            foreach (ProductAssembly item in added)
            {
                if (item.Name == assemblyName)
                {
                    assembly = item;
                    break;
                }
            }

            if (assembly == null)
            {
                foreach (ProductAssembly item in removed)
                {
                    if (item.Name == assemblyName)
                    {
                        assembly = item;
                        break;
                    }
                }
            }

            if (assembly == null)
            {
                foreach (ProductAssembly item in changed)
                {
                    if (item.Name == assemblyName)
                    {
                        assembly = item;
                        break;
                    }
                }
            }

            // This is null when no list holds the name.
            return assembly;
        }

        /// <summary>
        /// Save the difference instance to a text file on disk.
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveTo(string fileName)
        {
            // StreamWriter overwrites any existing file and writes UTF-8. Disposing it flushes and
            // closes the file.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                SaveTo(writer);
            }
        }

        /// <summary>
        /// Save the difference instance to a text stream.
        /// </summary>
        /// <param name="writer"></param>
        public void SaveTo(TextWriter writer)
        {
            // Only the public read/write properties and the get-only collection properties marked
            // for XML are written. PercentChurn is written as an element because it has no
            // attribute marking.
            XmlSerializer serializer = new XmlSerializer(typeof(ProductReleaseDifference));
            serializer.Serialize(writer, this);
        }

        /// <summary>
        /// Return the XML contents of the difference.
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                SaveTo(writer);
                // A StringWriter reports UTF-16, so the XML declaration in this string says
                // utf-16, unlike the file written by SaveTo(string).
                return writer.ToString();
            }
        }
    }
}
