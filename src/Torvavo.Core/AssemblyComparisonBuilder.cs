using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Torvavo.Core
{
    /// <summary>
    /// Builds the "from" and "to" releases of a project, from its folders and its lists of
    /// assemblies, and pairs their assemblies as added, removed or common.
    /// </summary>
    public class AssemblyComparisonBuilder
    {
        public AssemblyComparisonBuilder(ProductReleaseProject project)
        {
            Project = project;
        }

        private ProductReleaseProject Project { get; set; }

        public event EventHandler<CancelBuildEventArgs> BuildStarting;
        public event EventHandler<FolderEventArgs> LoadingFolder;
        public event EventHandler<BuildErrorEventArgs> BuildError;
        public event EventHandler BuildComplete;

        /// <summary>
        /// A cancellation is passed on to the caller; any other failure goes to BuildError and
        /// leaves no comparisons.
        /// </summary>
        public ReadOnlyCollection<AssemblyComparison> Build(IReportProgress progress)
        {
            try
            {
                OnBuildStarting();

                ProductRelease from = BuildRelease(Project.FromVersion, Project.FromFolder, Project.FromAssemblies);
                ProductRelease to = BuildRelease(Project.ToVersion, Project.ToFolder, Project.ToAssemblies);

                // The later release compares itself with the earlier one.
                ReadOnlyCollection<AssemblyComparison> comparisons = to.CompareTo(from);

                OnBuildComplete();

                return comparisons;
            }
            catch (BuildCancelledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            return new ReadOnlyCollection<AssemblyComparison>(new List<AssemblyComparison>());
        }

        private ProductRelease BuildRelease(string version, string folder, IEnumerable<string> files)
        {
            ProductReleaseBuilder builder = ProductReleaseBuilder.ProductRelease()
                .Named(version)
                .WithFiles(files);

            if (!string.IsNullOrEmpty(folder))
            {
                LoadingFolder.Fire(this, new FolderEventArgs(folder));
                builder.InFolder(folder);
            }

            return builder.Build();
        }

        private void OnBuildStarting()
        {
            var e = new CancelBuildEventArgs();

            BuildStarting.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        private void OnError(Exception ex)
        {
            BuildError.Fire(this, new BuildErrorEventArgs(ex));
        }

        private void OnBuildComplete()
        {
            BuildComplete.Fire(this);
        }
    }
}
