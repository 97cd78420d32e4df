/*
 * Merges generated report pages into a Sandcastle help project. Build raises a start event, runs
 * the pre-build checks, rewrites the project and its content layout, raises the post-build events
 * and then a completion event. BuildInternal backs up the project and layout files and retargets
 * each report into the layout's folder. It then swaps the topic named by TopicId for the reports,
 * copies the pages and saves. Build catches any exception thrown along the way and passes it to
 * BuildError, and no later step or completion event runs after that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Torvavo.Core.Sandcastle;

namespace Torvavo.Core.Reporting
{
	internal class ProjectBuilder
	{
		public ProjectBuilder(IList<ReportIndex> reportOutput)
		{
			ReportOutput = new ReportIndexCollection(reportOutput);
		}

		/// <summary>
		/// Path to the Sandcastle project file, which CheckPreconditions checks and BuildInternal
		/// loads.
		/// </summary>
		public string SandcastleProject { get; set; }

		/// <summary>
		/// Id of the layout topic whose contents the reports replace; CheckPreconditions checks
		/// that it parses as a Guid.
		/// </summary>
		public string TopicId { get; set; }

		private string OutputFolder { get; set; }

		private ReportIndexCollection ReportOutput { get; set; }

		/// <summary>
		/// The events fire in this order: BuildStarting, PreBuildStarting, PreBuildComplete,
		/// PostBuildStarting, PostBuildComplete, BuildComplete; BuildError can fire in place of the
		/// later ones.
		/// </summary>
		public event EventHandler BuildStarting;

		public event EventHandler PreBuildStarting;

		public event EventHandler PreBuildComplete;

		public event EventHandler PostBuildStarting;

		public event EventHandler PostBuildComplete;

		public event EventHandler<BuildErrorEventArgs> BuildError;

        public event EventHandler BuildComplete;

        public void Build()
        {
            // An exception from any step or event handler lands in the catch, so the steps after
            // it and BuildComplete are skipped.
            try
            {
                this.OnBuildStarting();
                this.ExecutePreBuildSteps();
                this.BuildInternal();
                this.ExecutePostBuildSteps();
                this.OnBuildComplete();
            }
            catch (Exception ex)
            {
                this.OnError(ex);
            }

        }

		private void ExecutePreBuildSteps()
		{
			this.OnPreBuildStarting();
			this.CheckPreconditions();
			this.OnPreBuildComplete();
		}

		private void CheckPreconditions()
		{
			// A missing file or an unparsable id is reported through BuildError and not thrown, so
			// CheckPreconditions returns normally in both cases; an empty SandcastleProject or
			// TopicId is not checked.
			if (!String.IsNullOrEmpty(this.SandcastleProject) && !File.Exists(this.SandcastleProject))
			{
				string msg = string.Format("Sandcastle project file does not exist at \"{0}\"", this.SandcastleProject);

				this.OnError(new FileNotFoundException(msg));
			}

			if (!String.IsNullOrEmpty(this.TopicId))
			{
				try
				{
					// The Guid is built only for its FormatException; a value like "abc" ends up
					// in the catch.
					new Guid(this.TopicId).ToString();
				}
				catch (FormatException)
				{
					this.OnError(new ArgumentException("Topic Id is not valid", "Topic Id"));
				}
			}
		}

		private void BuildInternal()
		{
            // The project's folder anchors the full project path, which is used for the backup and
            // the save, and the layout folder worked out below.
            string projectFolder = SandcastleProject.ContainingFolder();

            string fullProjectPath = SandcastleProject.AbsoluteFromFolder(projectFolder);

            // Leaves "<project>.bak" beside the project, replacing any earlier backup, before
            // anything is changed.
            BackupFile(fullProjectPath);

		    Sandcastle.Project project = Sandcastle.Project.LoadFrom(this.SandcastleProject);

			if (project == null)
				return;

            // Create a backup of the layout file
            BackupFile(project.ContentLayoutPath);

            // ContentLayoutName is already absolute once the loaded project has a Folder, and
            // AbsoluteFromFolder returns absolute paths unchanged; the page files go into the
            // folder that holds the layout file.
            string layoutFolder = project.ContentLayoutName.AbsoluteFromFolder(projectFolder).ContainingFolder();

            ReportIndexCollection files = new ReportIndexCollection();

            string newReportOutputPath;

		    // Each report keeps its Guid and Title but moves into the layout folder under its own
		    // file name. For example, "C:\out\r1.aml" with the layout in "C:\proj\Content" becomes
		    // "C:\proj\Content\r1.aml". files is filled in the order ReportOutput is enumerated,
		    // and the copy below pairs the two by index.
		    foreach (ReportIndex index in this.ReportOutput)
            {
                string reportFileName = Path.GetFileName(index.Path);

                newReportOutputPath = Path.Combine(layoutFolder, reportFileName);

                files.Add(new ReportIndex(){Guid = index.Guid, Path = newReportOutputPath, Title = index.Title});
            }

            // Replaces the subtree of the topic with TopicId by one built from files and swaps the
            // project's content entries; nothing changes if the project has no layout file or no
            // topic matches.
            project.ReplaceContent(this.TopicId, files);

            // The pages are copied only after the old entries, known by the ids of the pages still on
            // disk, are removed. The copy overwrites any file of the same name, and two reports with
            // the same file name end up in one target file.
            for (int i = 0; i < files.Count; i++)
                File.Copy(this.ReportOutput[i].Path, files[i].Path, true);

            // Writes the project lines first and then the layout file.
            project.SaveTo(fullProjectPath);
		}

        /// <summary>
        /// Keeps one backup per file. An existing "&lt;name&gt;.bak" is deleted first because
        /// File.Copy without overwrite fails when the target exists, and the copy throws if
        /// fileName itself is missing.
        /// </summary>
        void BackupFile (string fileName)
        {
            string backup = fileName + ".bak";

            if (File.Exists(backup))
                File.Delete(backup);

            File.Copy(fileName, backup);
        }

		/// <summary>
		/// The post-build stage has no work of its own; it only raises its two events.
		/// </summary>
		private void ExecutePostBuildSteps()
		{
			this.OnPostBuildStarting();
			this.OnPostBuildComplete();
		}

		private void OnBuildStarting()
		{
			this.BuildStarting.Fire(this);
		}

		private void OnPreBuildStarting()
		{
			this.PreBuildStarting.Fire(this);
		}

		private void OnPreBuildComplete()
		{
			this.PreBuildComplete.Fire(this);
		}

		private void OnPostBuildStarting()
		{
			this.PostBuildStarting.Fire(this);
		}

		private void OnPostBuildComplete()
		{
			this.PostBuildComplete.Fire(this);
		}

		/// <summary>
		/// Wraps the exception in BuildErrorEventArgs for BuildError subscribers.
		/// </summary>
		private void OnError(Exception ex)
		{
			this.BuildError.Fire(this, new BuildErrorEventArgs(ex));
		}

		private void OnBuildComplete()
		{
			this.BuildComplete.Fire(this);
		}
	}
}
