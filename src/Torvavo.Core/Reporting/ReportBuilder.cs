/*
 * Builds report files describing the differences between two product releases, then can hand them
 * to a Sandcastle project builder. Build runs three stages in order. Pre-build prepares the output
 * folder and copies identifiers and names from the release difference onto matching assembly
 * differences. The report stage writes a summary report, one report per assembly difference and
 * one per type change, all through a single formatter from the factory. Post-build runs the
 * Sandcastle step. Each stage raises events that handlers can cancel, and generatedReportList
 * carries the index of every created report from the report stage into post-build.
 */
namespace Torvavo.Core.Reporting
{
    using Torvavo.Core.Sandcastle;

    using System;
    using System.Collections.Generic;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.IO;
    using System.Linq;

    public class ReportBuilder
    {
        /// <summary>
        /// Filled during BuildInternal in creation order: the summary first, then each assembly
        /// followed by its type reports. ProjectBuilder receives it in post-build.
        /// </summary>
        private List<ReportIndex> generatedReportList = new List<ReportIndex>();

        /// <summary>
        /// The assembly sequence is copied into a new list, so later changes to the caller's
        /// sequence are not seen. The difference objects themselves are shared and are modified in
        /// place during pre-build.
        /// </summary>
        public ReportBuilder(IProductReleaseDifference releaseDifference, IEnumerable<IAssemblyDifference> assemblyDifferences, ProductReleaseProject project, IReportFormatterFactory factory)
        {
             ReleaseDifference = releaseDifference;
             AssemblyDifferences = new List<IAssemblyDifference>(assemblyDifferences);
             this.ReportFormatterFactory = factory;
             Project = project;
        }
        
        private ProductReleaseProject Project { get; set; }
        private IProductReleaseDifference ReleaseDifference { get; set; }
        private List<IAssemblyDifference> AssemblyDifferences { get; set; }
        private IReportFormatterFactory ReportFormatterFactory { get; set; }

        /// <summary>
        /// A friendly name to use for differencing, e.g. V3.1 Build 4.5
        /// </summary>
        private string SummaryName { get; set; }
        
        public event EventHandler<CancelBuildEventArgs> BuildStarting;
        public event EventHandler<CancelBuildEventArgs> PreBuildStarting;
        public event EventHandler<CancelBuildEventArgs> PreBuildComplete;
        public event EventHandler<FileProgessEventArgs> CreatingReport;
        public event EventHandler<CancelBuildEventArgs> ReportComplete;
        public event EventHandler<CancelBuildEventArgs> PostBuildStarting;
        public event EventHandler<CancelBuildEventArgs> PostBuildComplete;
        public event EventHandler<BuildErrorEventArgs> BuildError;
        public event EventHandler BuildComplete;
        public event EventHandler<BuildEventArgs> BuildEvent;

        /// <summary>
        /// If a handler cancels any event, the remaining stages are skipped. Any other exception
        /// goes to BuildError and is not rethrown, so callers see failures only through that event.
        /// BuildComplete is raised only when every stage finishes.
        /// </summary>
        public void Build(IReportProgress progress)
        {
            try
            {
                OnBuildStarting();

                ExecutePreBuildSteps();
                BuildInternal(progress);
                ExecutePostBuildSteps();

                OnBuildComplete();
            }
            catch (BuildCancelledException)
            {
                // Without this catch, cancellation would fall into the general handler below and
                // be reported as an error instead of reaching the caller.
                throw;
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        private void ExecutePreBuildSteps()
        {
            OnPreBuildStarting();

            CheckPreconditions();

            // This must be set before BuildInternal, which uses it as the first progress label,
            // and before the loop below copies it onto each assembly difference.
            this.SummaryName = this.ReleaseDifference.Name;

            if (!Directory.Exists(Project.OutputFolder))
            {
                Directory.CreateDirectory(Project.OutputFolder);
            }

            // for repeatable results, clean output path
            if (Project.CleanOutput)
            {
                var folder = new DirectoryInfo(Project.OutputFolder);
                // Only files matching FileConstants.OutputFilter in the top folder are removed,
                // and subfolders are left alone.
                foreach (var file in folder.GetFiles(FileConstants.OutputFilter))
                {
                    // File.Delete fails on read-only files, so their attributes are reset first.
                    File.SetAttributes(file.FullName, FileAttributes.Normal);
                    File.Delete(file.FullName);
                }
            }

            // A project topic id replaces the release difference's identifier. This has to happen
            // before the identifier is read below, so that the assemblies inherit the override.
            if (!string.IsNullOrEmpty(Project.TopicId))
            {
                ReleaseDifference.Identifier = Project.TopicId;
            }

            var id = this.ReleaseDifference.Identifier;
            foreach (var diff in this.AssemblyDifferences)
            {
                // An assembly difference with no match keeps its own identifier and name and gets
                // no summary identifier or name.
                var foundAssembly = this.ReleaseDifference.FindAssembly(diff.Name);

                if (foundAssembly != null)
                {
                    diff.SummaryIdentifier = id;
                    diff.SummaryName = this.SummaryName;
                    // The name taken from the release difference later decides the assembly's
                    // output file name in ReportOutputFactory.
                    diff.Identifier = foundAssembly.Identifier;
                    diff.Name = foundAssembly.Name;
                }
            }


            OnPreBuildComplete();
        }

        private void CheckPreconditions()
        {
            // nothing to check
        }

        /// <summary>
        /// For example, two assemblies with 3 and 0 type changes give a total of 2 + 1 + 3 = 6.
        /// Because current is incremented before each event, progress runs from 1 to 6.
        /// </summary>
        private void BuildInternal(IReportProgress progress)
        {
            // The total counts the summary, one report per assembly and one per changed type.
            var total = AssemblyDifferences.Count + 1 + AssemblyDifferences.Sum(d => d.ChangeDetails.Count);
            var current = 0;

            // One formatter serves every report, so its Extension fixes the suffix of all output
            // files.
            var formatter = this.ReportFormatterFactory.Create();
            var outputFactory = new ReportOutputFactory(this.Project.OutputFolder, formatter.Extension);

            // create summary report
            OnCreatingReport(this.SummaryName, ++current, total);
            
            var summaryOutput = outputFactory.Create(ReleaseDifference);
            var summaryIndex = new ReportIndex(ReleaseDifference, summaryOutput);
            generatedReportList.Add(summaryIndex);

            // The summary uses the project's SummaryTransformer, while assemblies and types use
            // AssemblyTransformer and TypeTransformer.
            formatter.Execute(this.ReleaseDifference, this.Project.SummaryTransformer, summaryOutput);

            OnReportComplete();

            // create assembly reports
            foreach (var diff in this.AssemblyDifferences)
            {
                var assemblyOutput = outputFactory.Create(diff);
                var assemblyIndex = new ReportIndex(diff, assemblyOutput);
                generatedReportList.Add(assemblyIndex);

                OnCreatingReport(diff.Name, ++current, total);

                formatter.Execute(diff, this.Project.AssemblyTransformer, assemblyOutput);

                OnReportComplete();

                // create type details
                foreach (var typeDiff in diff.ChangeDetails)
                {
                    var typeOutput = outputFactory.Create(typeDiff);
                    var typeIndex = new ReportIndex(typeDiff, typeOutput);
                    generatedReportList.Add(typeIndex);

                    OnCreatingReport(typeDiff.Name, ++current, total);

                    formatter.Execute(typeDiff, this.Project.TypeTransformer, typeOutput);

                    OnReportComplete();
                }
            }
        }


        /// <summary>
        /// Work happens only when the project names a Sandcastle project, has a TopicId and uses
        /// the Maml format. Otherwise PostBuildStarting is raised and PostBuildComplete is not.
        /// </summary>
        private void ExecutePostBuildSteps()
        {
            OnPostBuildStarting();

            if (!string.IsNullOrEmpty(Project.SandcastleProject)
                && !string.IsNullOrEmpty(Project.TopicId)
                && Project.ReportFormat == ReportFormat.Maml)
            {
                // find sandcastle project
                var fileFound = File.Exists(Project.SandcastleProject);

                // A relative path is resolved against the process's current directory, so the
                // project builder works from an absolute path.
                if (!Path.IsPathRooted(Project.SandcastleProject))
                {
                    // The resolved path is written back onto the project, and the existence check
                    // is repeated against it.
                    Project.SandcastleProject = Project.SandcastleProject.AbsoluteFromFolder(Environment.CurrentDirectory);
                    fileFound = File.Exists(Project.SandcastleProject);
                }

                if (fileFound)
                {
                    // create builder from sandcastle project instance
                    var builder = new ProjectBuilder(this.generatedReportList) { SandcastleProject = Project.SandcastleProject, TopicId = Project.TopicId };
                    // Errors from ProjectBuilder are reported as BuildEvent messages, not through
                    // BuildError.
                    builder.BuildError += (s, e) => { this.OnBuildEvent("ProjectBuilder error : " + e.Message); };

                    builder.Build();
                }
                else
                {
                    // A missing project file is reported as a message, not as an exception.
                    this.OnBuildEvent(string.Format("ProjectBuilder error : Sandcastle project file does not exist at \"{0}\"", Project.SandcastleProject));
                }

                OnPostBuildComplete();
            }
        }

        /// <summary>
        /// Each On* helper below that checks CancelAction creates fresh event args and raises its
        /// event through Fire. When a handler sets CancelAction, the helper throws
        /// BuildCancelledException.
        /// </summary>
        void OnBuildStarting()
        {
            var e = new CancelBuildEventArgs();
            BuildStarting.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        void OnPreBuildStarting()
        {
            var e = new CancelBuildEventArgs();
            PreBuildStarting.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        void OnPreBuildComplete()
        {
            var e = new CancelBuildEventArgs();
            PreBuildComplete.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        void OnCreatingReport(string file, int item, int itemTotal)
        {
            var e = new FileProgessEventArgs(file, item, itemTotal);
            CreatingReport.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        void OnReportComplete()
        {
            var e = new CancelBuildEventArgs();
            ReportComplete.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        void OnPostBuildStarting()
        {
            var e = new CancelBuildEventArgs();
            PostBuildStarting.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }


        /// <summary>
        /// BuildEvent can also be cancelled, so a handler can abort the build while post-build
        /// messages are being reported.
        /// </summary>
        void OnBuildEvent(string message)
        {
            var e = new BuildEventArgs(message);
            this.BuildEvent.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        void OnPostBuildComplete()
        {
            var e = new CancelBuildEventArgs();
            PostBuildComplete.Fire(this, e);
            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        /// <summary>
        /// Errors and completion are raised without checking for cancellation.
        /// </summary>
        void OnError(Exception ex)
        {
            BuildError.Fire(this, new BuildErrorEventArgs(ex));
        }

        void OnBuildComplete()
        {
            BuildComplete.Fire(this);
        }
    }
}
