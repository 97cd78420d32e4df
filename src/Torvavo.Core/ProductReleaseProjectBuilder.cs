/*
 * Makes ProductReleaseProject instances: a preset default, one loaded from XML, one built from
 * explicit values, or a copy of an existing project with a different report format. Every path
 * except loading then runs the same three steps. It computes a folder named after the project's
 * style under a Reporting directory beside the running assembly, picks a report styler for the
 * style name, and picks summary, assembly and type transformations for the project's format.
 * Loaded projects lack those runtime objects because they are not serialized; FixProjectStyling
 * runs the three steps on such a project.
 */
namespace Torvavo.Core
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;
    using Torvavo.Core.Reporting;
    public class ProductReleaseProjectBuilder
    {
        /// <summary>
        /// Reports changes, removals and obsolete members but not additions, writes HTML to the
        /// Personal special folder and keeps the Blue style set by the constructor.
        /// </summary>
        public ProductReleaseProject CreateDefault()
        {
            ProductReleaseProject project = new ProductReleaseProject()
            {
                Name = "New Project",
                CleanOutput = true,                
                OutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                ReportFormat = ReportFormat.Html,
                ReportOnAdditions = false,
                ReportOnChanges = true,
                ReportOnRemovals = true,
                ReportOnObsolete = true,
                Version = "1.0.0.0"
            };
            // The lookups must follow the initializer, since they read ReportStyleName and
            // ReportFormat from the finished project.
            string location = FindCustomReportLocation(project.ReportStyleName);
            FindStyle(project, location);
            FindReportTransformations(project, location);
            return project;
        }

        /// <summary>
        /// FileName is set after deserialization because the XML excludes it; the reader closes
        /// once the project is returned.
        /// </summary>
        public ProductReleaseProject CreateFromFile(string fileName)
        {
            using(StreamReader reader = new StreamReader(fileName))
            {
                var project = CreateFrom(reader);
                project.FileName = fileName;
                return project;
            }
        }

        /// <summary>
        /// The returned project has no styler or transformers; those stay null until
        /// FixProjectStyling runs on it.
        /// </summary>
        public ProductReleaseProject CreateFrom(TextReader reader)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ProductReleaseProject));
            return (ProductReleaseProject)serializer.Deserialize(reader);
        }

        public ProductReleaseProject Create(string name, Version appVersion, string fromVersion, string fromFolder, string toVersion, string toFolder, string outputFolder, ReportFormat format, bool cleanOutput, string sandcastleProject, string topicId, bool reportOnRemovals, bool reportOnAdditions, bool reportOnChanges, bool reportOnObsolete)
        {
            ProductReleaseProject project = new ProductReleaseProject(appVersion)
            {
                Name = name,
                FromVersion = fromVersion,
                FromFolder = fromFolder,

                ToVersion = toVersion,
                ToFolder = toFolder,

                OutputFolder = outputFolder,
                ReportFormat = format,
                CleanOutput = cleanOutput,

                SandcastleProject = sandcastleProject,
                TopicId = topicId,

                ReportOnRemovals = reportOnRemovals,
                ReportOnAdditions = reportOnAdditions,
                ReportOnChanges = reportOnChanges,
                ReportOnObsolete = reportOnObsolete
            };

            string location = FindCustomReportLocation(project.ReportStyleName);
            FindStyle(project, location);
            FindReportTransformations(project, location);

            return project;
        }

        /// <summary>
        /// Copies the settings and both assembly lists into a fresh project with the given format.
        /// Transformations are then looked up again for that format, while the existing project
        /// keeps its own.
        /// </summary>
        public ProductReleaseProject Create(ProductReleaseProject existingProject, ReportFormat format)
        {
            ProductReleaseProject project = new ProductReleaseProject(existingProject.Version)
            {
                Name = existingProject.Name,
                FileName = existingProject.FileName,
                Version = existingProject.Version,

                FromVersion = existingProject.FromVersion,
                FromFolder = existingProject.FromFolder,

                ToVersion = existingProject.ToVersion,
                ToFolder = existingProject.ToFolder,

                OutputFolder = existingProject.OutputFolder,
                ReportFormat = format,
                CleanOutput = existingProject.CleanOutput,

                SandcastleProject = existingProject.SandcastleProject,
                TopicId = existingProject.TopicId,

                ReportOnRemovals = existingProject.ReportOnRemovals,
                ReportOnAdditions = existingProject.ReportOnAdditions,
                ReportOnChanges = existingProject.ReportOnChanges,
                ReportOnObsolete = existingProject.ReportOnObsolete,
            };
            // The lists are copied item by item, so later additions to either project do not reach
            // the other.
            project.AddFromFiles(existingProject.FromAssemblies);
            project.AddToFiles(existingProject.ToAssemblies);
            string location = FindCustomReportLocation(project.ReportStyleName);
            FindStyle(project, location);
            FindReportTransformations(project, location);

            return project;
        }

        /// <summary>
        /// Rebuilds the styler and transformers from the project's current style name and format,
        /// e.g. after loading from XML or after changing either value.
        /// </summary>
        public void FixProjectStyling(ProductReleaseProject project)
        {
            string location = FindCustomReportLocation(project.ReportStyleName);
            FindStyle(project, location);
            FindReportTransformations(project, location);
        }

        /// <summary>
        /// For an assembly in folder D and style Blue the result is D\Reporting\Blue. The folder
        /// need not exist, and a null style name makes Path.Combine throw.
        /// </summary>
        private string FindCustomReportLocation(string reportStyleName)
        {
            string path = Assembly.GetExecutingAssembly().Location;
            return Path.Combine(Path.GetDirectoryName(path), "Reporting", reportStyleName);
        }
        
        /// <summary>
        /// Builds a new registry on each call, adding the style folder's repository before the
        /// built-in Vanilla and Blue styles.
        /// </summary>
        private void FindStyle(ProductReleaseProject project, string folder)
        {
            ReportStyleRegistry registry = new ReportStyleRegistry();
            registry.Add(new FileBasedStyleRepository(folder));
            registry.Add(new DefaultStyleRepository());
            project.ReportStyler = registry.Find(project.ReportStyleName);
        }

        /// <summary>
        /// Each of the three lookups is keyed by a difference interface and the format. The style
        /// folder's repository is added before the embedded stylesheets, and both repositories
        /// return null for a pair they do not map, such as Md in the folder repository.
        /// </summary>
        private void FindReportTransformations(ProductReleaseProject project, string folder)
        {
            ReportTransformationRegistry registry = new ReportTransformationRegistry();
            registry.Add(new FileBasedReportTransformationRepository(folder));
            registry.Add(new EmbeddedReportTransformationRepository());

            project.SummaryTransformer = registry.Find(typeof(IProductReleaseDifference), project.ReportFormat);
            project.AssemblyTransformer = registry.Find(typeof(IAssemblyDifference), project.ReportFormat);
            project.TypeTransformer = registry.Find(typeof(ITypeDifference), project.ReportFormat);
        }
    }
}
