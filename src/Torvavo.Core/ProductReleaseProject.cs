/*
 * Holds the settings of one release comparison: the two versions, folders and assembly lists to
 * compare, where reports go and in which format, and which kinds of change to report.
 * XmlSerializer writes the public settings to an XML document rooted at TorvavoProject, with
 * Version, ID and Name as attributes. FileName, the styler and the three transformers are left out
 * of the XML, so after loading they stay empty until ProductReleaseProjectBuilder fills them. The
 * assembly lists live in private lists, which the collection properties wrap.
 */
namespace Torvavo.Core
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Xml.Serialization;
    using Torvavo.Core.Reporting;
    [XmlRootAttribute("TorvavoProject")]
    public class ProductReleaseProject : IProductReleaseProject
    {
        private readonly ReportFormat DefaultReportFormat;

        private Identifier identifier = new Identifier();
        private List<string> fromFiles = new List<string>();
        private List<string> toFiles = new List<string>();
        private readonly string DefaultReportStyle = "Blue";

        /// <summary>
        /// Each other constructor chains here, so every project starts with the Blue style name
        /// until the XML or a caller overrides it. This includes a project that XmlSerializer
        /// creates through this parameterless constructor.
        /// </summary>
        public ProductReleaseProject()
        {
            this.ReportFormat = DefaultReportFormat;
            this.ReportStyleName = DefaultReportStyle;
        }

        public ProductReleaseProject(string version) : this()
        {
            this.Version = version;
        }

        public ProductReleaseProject(Version version) : this()
        {
            this.Version = version.ToString(2);
        }

        // Meta
        [XmlIgnore]
        public string FileName { get; set; }
        [XmlAttribute("Version")]
        public string Version { get; set; }
        [XmlAttribute("ID")]
        public string ID
        {
            get
            {
                return identifier.Value;
            }
            // Replaces the whole Identifier rather than changing it, so the getter returns
            // whatever the new Identifier exposes as Value.
            set
            {
                identifier = new Identifier(value);
            }
        }
        [XmlAttribute("Name")]
        public string Name { get; set; }

        public string FromVersion { get; set; }
        public string FromFolder { get; set; }
        /// <summary>
        /// Returns a new Collection wrapping fromFiles on each call. Collection&lt;T&gt; wraps the
        /// list instead of copying it, so items added through it land in fromFiles, which lets
        /// XmlSerializer fill this get-only property on load.
        /// </summary>
        public Collection<string> FromAssemblies
        {
            get
            {
                return new Collection<string>(fromFiles);
            }
        }

        public string ToFolder { get; set; }
        /// <summary>
        /// Same wrapping as FromAssemblies, over toFiles.
        /// </summary>
        public Collection<string> ToAssemblies
        {
            get
            {
                return new Collection<string>(toFiles);
            }
        }
        
        public string ToVersion { get; set; }
        public string OutputFolder { get; set; }

        // Reports
        public ReportFormat ReportFormat { get; set; }
        public string ReportStyleName { get; set; }
        /// <summary>
        /// Filled at runtime by ProductReleaseProjectBuilder, not stored in the file.
        /// </summary>
        [XmlIgnore]
        public IReportStyler ReportStyler { get; set; }
        [XmlIgnore]
        public IReportTransformation SummaryTransformer { get; set; }
        [XmlIgnore]
        public IReportTransformation AssemblyTransformer { get; set; }
        [XmlIgnore]
        public IReportTransformation TypeTransformer { get; set; }
        public bool CleanOutput { get; set; }

        // Documentation
        public string SandcastleProject { get; set; }
        public string TopicId { get; set; }

        // What to report on
        public bool ReportOnRemovals { get; set; }
        public bool ReportOnAdditions { get; set; }
        public bool ReportOnChanges { get; set; }
        public bool ReportOnObsolete { get; set; }


        public void AddFromFile(string fileName)
        {
            fromFiles.Add(fileName);
        }

        /// <summary>
        /// Appends in order and keeps duplicates; AddRange throws ArgumentNullException on a null
        /// sequence.
        /// </summary>
        public void AddFromFiles(IEnumerable<string> fileNames)
        {
            fromFiles.AddRange(fileNames);
        }

        public void AddToFile(string fileName)
        {
            toFiles.Add(fileName);
        }

        public void AddToFiles(IEnumerable<string> fileNames)
        {
            toFiles.AddRange(fileNames);
        }

        /// <summary>
        /// Writes to FileName, which CreateFromFile sets and the copying Create carries over; a
        /// null FileName makes the StreamWriter constructor throw.
        /// </summary>
        public void Save()
        {
            this.SaveTo(this.FileName);
        }

        public void SaveTo(string toFile)
        {
            // StreamWriter overwrites any existing file, and the using block flushes and closes it
            // after serialization.
            using(StreamWriter fileWriter = new StreamWriter(toFile))
            {
                this.SaveTo(fileWriter);
            }
        }

        public void SaveTo(TextWriter writer)
        {
            // Serializes as ProductReleaseProject so the TorvavoProject root name and the
            // attribute mappings apply.
            XmlSerializer serializer = new XmlSerializer(typeof(ProductReleaseProject));
            serializer.Serialize(writer, this);
        }
    }
}
