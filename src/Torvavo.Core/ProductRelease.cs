namespace Torvavo.Core
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes a named version of a product.
    /// </summary>
    [XmlRoot("Release")]
    public class ProductRelease
    {
        /// <summary>
        /// Instantiates an empty instance
        /// </summary>
        public ProductRelease()
        {
            // The list is never null after construction, so Add and the set operations can run on
            // a release restored from XML.
            AllAssemblies = new List<ProductAssembly>();
        }

        /// <summary>
        /// Instantiates an instance with the absolute location of each assembly.
        /// </summary>
        /// <param name="versionName"></param>
        /// <param name="folder"></param>
        public ProductRelease(string versionName, string folder)
            : this()
        {
            VersionName = versionName;
            Folder = folder;
        }

        /// <summary>
        /// Instantiate an instance of a <see cref="ProductRelease"/> with a list of un-pathed assemblies.
        /// </summary>
        /// <param name="versionName"></param>
        /// <param name="assemblies"></param>
        public ProductRelease(string versionName, IList<ProductAssembly> assemblies)
        {
            VersionName = versionName;
            // The list is copied, so later changes to the caller's list do not affect the release.
            // Folder stays null on this path.
            AllAssemblies = new List<ProductAssembly>(assemblies);
        }

        /// <summary>
        /// Gets or sets the name of the release.
        /// </summary>
        [XmlAttribute("Version")]
        public string VersionName { get; set; }

        /// <summary>
        /// Gets or sets where the factory should find the assemblies to populate this release with.
        /// A specific instance of the factory can choose to ignore this property and inject the assemblies
        /// from elsewhere.
        /// </summary>
        [XmlAttribute("Folder")]
        public string Folder { get; set; }

        /// <summary>
        /// Gets the assemblies associated with this release.
        /// </summary>
        /// <remarks>
        /// This collection may not contain absolute paths to the assemblies described. This is especially true
        /// if the release instance has been restored from persistence.
        /// </remarks>
        [XmlArray("Assemblies")]
        [XmlArrayItem("Assembly", typeof(ProductAssembly))]
        public Collection<ProductAssembly> Assemblies
        {
            // A fresh wrapper over the list is returned on each read. It has no setter, and Add on
            // the wrapper mutates the private list.
            get { return new Collection<ProductAssembly>(AllAssemblies); }
        }

        /// <summary>
        /// Gets or sets the assemblies associated with this release.
        /// </summary>
        private List<ProductAssembly> AllAssemblies { get; set; }

        /// <summary>
        /// Add an assembly to this release.
        /// </summary>
        /// <param name="assembly"></param>
        public void Add(ProductAssembly assembly)
        {
            AllAssemblies.Add(assembly);
        }

        /// <summary>
        /// Returns the release instance of the assembly by matching on the assembly name.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ProductAssembly AssemblyMatching(ProductAssembly info)
        {
            // Like the set operations below, this match ignores case. It returns null when no
            // name matches.
            return AllAssemblies.FirstOrDefault(x => new ProductAssemblyNameComparer().Equals(x, info));
        }

        /// <summary>
        /// Get the assemblies which are present in the current instance and the <paramref name="other"/> instance
        /// of <see cref="ProductRelease"/>.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        /// <remarks>
        /// This operation matches only on the assembly name. The matching assemblies
        /// may thus be different, e.g. may have the same name but be in a different location.
        /// </remarks>
        public ReadOnlyCollection<ProductAssembly> CommonAssemblies(ProductRelease other)
        {
            // Intersect yields elements from this release, deduplicated by case-insensitive name,
            // in this release's order.
            IEnumerable<ProductAssembly> overlap = AllAssemblies.Intersect(other.AllAssemblies, new ProductAssemblyNameComparer());
            return new ReadOnlyCollection<ProductAssembly>(overlap.ToList());
        }

        /// <summary>
        /// Get the assemblies that are in the current instance, but not present in the <paramref name="other"/> release.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        /// <remarks>
        /// This is the inverse operation to <see cref="RemovedAssemblies(ProductRelease)"/>.
        /// A -> B -> B' REMOVED: A - B'
        /// A -> B -> B' ADDED: B - A
        /// </remarks>
        public ReadOnlyCollection<ProductAssembly> AddedAssemblies(ProductRelease other)
        {
            // Assemblies in this release with no case-insensitive name match in other. This
            // instance is treated as the newer release.
            IEnumerable<ProductAssembly> added = AllAssemblies.Except(other.AllAssemblies, new ProductAssemblyNameComparer());
            return new ReadOnlyCollection<ProductAssembly>(added.ToList());
        }

        /// <summary>
        /// Get the assemblies that are not in the current instance, but which are present in the release passed.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        /// <remarks>
        /// This is the inverse operation to <see cref="AddedAssemblies(ProductRelease)"/>.
        /// A -> B -> B' REMOVED: A - B'
        /// A -> B -> B' ADDED: B - A
        /// </remarks>
        public ReadOnlyCollection<ProductAssembly> RemovedAssemblies(ProductRelease other)
        {            
            // The roles are reversed: names present in other, the older release, but absent here.
            IEnumerable<ProductAssembly> removed = other.AllAssemblies.Except(AllAssemblies, new ProductAssemblyNameComparer());            
            return new ReadOnlyCollection<ProductAssembly>(removed.ToList());
        }

        /// <summary>
        /// Perform a comparison between this instance and the assemblies fed in e.g.
        /// collate the assemblies as being unchanged, new or removed.
        /// </summary>
        /// <param name="other"></param>
        public ReadOnlyCollection<AssemblyComparison> CompareTo(ProductRelease other)
        {
            // Results are appended in a fixed order, added then removed then common, and within
            // each group the set-operation order is kept.
            List<AssemblyComparison> comparisons = new List<AssemblyComparison>();

            foreach (ProductAssembly added in AddedAssemblies(other))
            {
                comparisons.Add(new AssemblyComparison() 
                    { 
                        New = added, 
                        Result = AssemblyComparisonResult.Added 
                    });
            }

            foreach (ProductAssembly removed in RemovedAssemblies(other))
            {
                comparisons.Add(new AssemblyComparison() 
                    { 
                        Old = removed, 
                        Result = AssemblyComparisonResult.Removed 
                    });
            }

            foreach (ProductAssembly common in CommonAssemblies(other))
            {
                ProductAssembly oldAssembly = other.AssemblyMatching(common);
                ProductAssembly newAssembly = this.AssemblyMatching(common);

                // ProductAssembly's == compares name, size, date and checksum. Any pair that is not
                // judged equal is marked Indeterminate rather than changed.
                if (oldAssembly == newAssembly)
                {
                    comparisons.Add(new AssemblyComparison()
                        {
                            New = newAssembly,
                            Old = oldAssembly,
                            Result = AssemblyComparisonResult.NoChange
                        });
                }
                else
                {
                    comparisons.Add(new AssemblyComparison()
                        {
                            New = newAssembly,
                            Old = oldAssembly,
                            Result = AssemblyComparisonResult.Indeterminate
                        });
                }
            }

            return new ReadOnlyCollection<AssemblyComparison>(comparisons);
        }
    }
}
