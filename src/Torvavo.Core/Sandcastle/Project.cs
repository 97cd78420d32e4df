/*
 * Keeps a Sandcastle project file as a list of text lines and edits it as text, not as XML. Item
 * lines are found by the tag they start with, and their paths come from the first quoted text,
 * made absolute against Folder when it is set. RemoveContent and AddContent rewrite the line list,
 * and ReplaceContent passes changes through the lazily loaded ContentLayout. SaveTo(string) writes
 * the lines first and then the layout file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Sandcastle
{
    using Torvavo.Core.Reporting;

    public class Project
	{
		/// <summary>
		/// Filled on the first read of ContentLayout, so edits made through it last until SaveTo
		/// writes them.
		/// </summary>
		private ContentLayout layout;
		public string Folder { get; set; }
		public string Name { get; set; }

		/// <summary>
		/// Only the lines are kept; Folder and Name stay unset, so paths are returned as written in
		/// the file.
		/// </summary>
		public static Project LoadFrom(TextReader reader)
        {
			Project project = new Project();

			string data = reader.ReadLine();

			while (data != null)
			{
				project.lines.Add(data);

				data = reader.ReadLine();
			}

			return project;
		}

		public static Project LoadFrom(string path)
		{
			Project project = null;

			using (StreamReader sr = new StreamReader(path))
			{
				project = LoadFrom(sr);
			}

			if (project != null)
			{
				// Folder anchors every relative path that the project reads or writes.
				project.Folder = path.ContainingFolder();
				project.Name = Path.GetFileName(path);
			}

			return project;
		}

		public string ContentLayoutName
		{
			get
			{
				string layout = String.Empty;

				foreach (string line in this.lines)
				{
					// The first "<ContentLayout" line wins; with none, the result is an empty
					// string.
					if (ProjectItem.LineMatches(line, ProjectItem.ContentLayoutTag))
					{
						ProjectItem item = new ProjectItem();
						item.Parse(line);

						if (!String.IsNullOrEmpty(this.Folder))
						{
							layout = item.Path.AbsoluteFromFolder(this.Folder);
						}
						else
						{
							layout = item.Path;
						}

						break;
					}
				}

				return layout;
			}
		}

		public string ContentLayoutPath
		{
			get
			{
				if (!String.IsNullOrEmpty(this.Folder))
				{
					return this.ContentLayoutName.AbsoluteFromFolder(this.Folder);
				}

				return this.ContentLayoutName;
			}
		}

		public ContentLayout ContentLayout
		{
			get
			{
				// The layout is loaded once and cached; if its file is missing the getter returns
				// null and tries again on the next read.
				if (layout == null)
				{
					string path = this.ContentLayoutName.AbsoluteFromFolder(this.Folder);

					if (File.Exists(path))
					{
						using (StreamReader sr = new StreamReader(path))
						{
							layout = ContentLayout.LoadFrom(sr, this);
						}
					}
				}

				return layout;
			}
		}

		public ReadOnlyCollection<string> Content
		{
			get
			{
				List<string> files = new List<string>();

				foreach (string line in this.lines)
				{
					// "<ContentLayout" also starts with "<Content", so it is excluded first; a
					// line such as <ContentLayout Include="a.content" /> is not treated as
					// content.
					if (!ProjectItem.LineMatches(line, ProjectItem.ContentLayoutTag) && ProjectItem.LineMatches(line, ProjectItem.ContentTag))
					{
						ProjectItem item = new ProjectItem();

						item.Parse(line);

						if (!String.IsNullOrEmpty(this.Folder))
						{
							files.Add(item.Path.AbsoluteFromFolder(this.Folder));
						}
						else
						{
							files.Add(item.Path);
						}
					}
				}

				return new ReadOnlyCollection<string>(files);
			}
		}

		public void RemoveContent(IEnumerable<string> files)
		{
			List<string> newContent = new List<string>();

			bool include;

			string fileFragment;

			foreach (string line in this.lines)
			{
				include = true;

				// Only content lines can be dropped; lines of other kinds and the layout line are
				// always kept. files is enumerated again for every content line.
				if (!String.IsNullOrEmpty(line) && !ProjectItem.LineMatches(line, ProjectItem.ContentLayoutTag) && ProjectItem.LineMatches(line, ProjectItem.ContentTag))
				{
					foreach (string file in files)
					{
						// The match is on the quoted relative path, so removing "a.aml" leaves a line
						// for "data.aml".
						fileFragment = (String.IsNullOrEmpty(this.Folder)) ? file : file.RelativeToFolder(this.Folder);

						if (line.Contains("\"" + fileFragment + "\""))
						{
							include = false;
							break;
						}
					}
				}

				if (include)
					newContent.Add(line);
			}

			this.lines = newContent;
		}

		public void AddContent(IEnumerable<string> files)
		{
			bool first = true;

			List<string> newContent = new List<string>();

			string fileFragment;

			foreach (string line in this.lines)
			{
				newContent.Add(line);

				// New entries go right after the first line containing "<ItemGroup>", in the order
				// given and with no indentation; a project without such a line gets none.
				if (first && line.Contains("<ItemGroup>"))
				{
					first = false;

					foreach (string file in files)
					{
						fileFragment = (String.IsNullOrEmpty(this.Folder)) ? file : file.RelativeToFolder(this.Folder);

						newContent.Add(new ProjectItem(fileFragment).ToString());
					}
				}
			}

			this.lines = newContent;
		}

        public void ReplaceContent(string topicId, ReportIndexCollection generatedFiles)
        {
            ContentLayout layout = this.ContentLayout;

            if (layout == null)
                return;

            TopicCollectionBuilder builder = new TopicCollectionBuilder();

            // The first report becomes the new root topic and the others become its direct
            // children; nothing happens when there is no layout file.
            Topic t = builder.Build(generatedFiles);

            layout.FindAndReplace(topicId, t);
        }

		public void SaveTo(TextWriter writer)
		{
			foreach (string line in this.lines)
			{
				// Each line is written with the writer's newline, so the file's original line
				// endings are not carried over.
				writer.WriteLine(line);
			}
		}

		public void SaveTo(string path)
		{
			using (StreamWriter sw = new StreamWriter(path))
			{
				this.SaveTo(sw);
			}

			// The layout file is written beside the project after the project itself, so both stay
			// in step. It is read before its file is opened for writing; without one there is
			// nothing to write.
			ContentLayout contentLayout = this.ContentLayout;

			if (contentLayout == null)
				return;

			using (StreamWriter sw = new StreamWriter(this.ContentLayoutName.AbsoluteFromFolder(this.Folder)))
			{
				contentLayout.SaveTo(sw);
			}
		}

		/// <summary>
		/// The whole file text, one entry per line; RemoveContent and AddContent replace the list
		/// rather than edit it in place.
		/// </summary>
		private List<string> lines = new List<string>();
	}
}
