/*
 * Holds a Sandcastle content layout as a tree of Topic objects, read from its XML and written back
 * to it. LoadFrom parses the topic elements under the root and, when given a project, reads the
 * topic id of each content file so that matching top-level topics learn their file path.
 * FindAndReplace swaps one topic's subtree. When a project is attached, it also keeps the
 * project's content entries in step by removing the old pages and adding the new ones. Find and
 * FindAndReplace search the whole tree, depth first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Torvavo.Core;

namespace Torvavo.Core.Sandcastle
{
    using Torvavo.Core.Reporting;

    public class ContentLayout
	{
		public ContentLayout()
		{
			Topics = new TopicCollection();
		}
		/// <summary>
		/// The project lets FindAndReplace update the project's content entries; without one, only
		/// the tree changes.
		/// </summary>
		public ContentLayout(Project project) : this()
		{
			this.Project = project;
		}

		private TopicCollection Topics
		{
			get;
			set;
		}

		private Project Project
		{
			get;
			set;
		}

		public void Add(Topic topic)
		{
			Topics.Add(topic);
		}

		public void SaveTo(TextWriter writer)
		{
			// CloseOutput makes disposing the XmlWriter close the given writer as well, so the
			// caller cannot use it afterwards. With a TextWriter the writer's own encoding
			// applies, and OmitXmlDeclaration means WriteStartDocument writes no declaration.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.CloseOutput = true;
			settings.Encoding = Encoding.UTF8;
			settings.OmitXmlDeclaration = true;

			using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
			{
				xmlWriter.WriteStartDocument();

				xmlWriter.WriteStartElement("Topics");

				foreach (Topic t in Topics)
					t.WriteXml(xmlWriter);

				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndDocument();
			}
		}

		public static ContentLayout LoadFrom(TextReader reader)
		{
			return LoadFrom(reader, null);
		}

        public static ContentLayout LoadFrom(TextReader reader, Project project)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            doc.XmlResolver = null;

            // Load the xml from the reader
            doc.Load(reader);

            List<ReportIndex> filesWithGuids = new List<ReportIndex>();

            // Pairs each existing content file of the project with the id read from its topic
            // line; missing files are skipped.
            if (project != null)
            {
                foreach (string file in project.Content)
                {
                    if (File.Exists(file))
                    {
                        using (StreamReader tr = new StreamReader(file))
                        {
                            Identifier id = TopicIdReader.LoadFrom(tr);

                            ReportIndex index = new ReportIndex();
                            index.Guid = id.Value;
                            index.Path = file;

                            filesWithGuids.Add(index);
                        }
                    }
                }
            }

            /*
             * <Topics>
             *  <Topic id="59ca8d0c-9bc2-45cc-9ecf-4c072a7a8ba9" title="Torvavo.Parser.SourceCodeParser Namespace">
             *      <Topic id="a07bc8fe-3830-4a48-bdd0-849e66839273" title="Classes" />
             *  </Topic>
            *</Topics>
            */

            ContentLayout layout = new ContentLayout(project);

            // doc.ChildNodes are the document's top-level nodes, and only the root element has
            // element children, so each element directly inside the root becomes one top-level
            // Topic. Only these topics get a Path here; nested ones loaded by LoadNode keep none.
            foreach (XmlNode node in doc.ChildNodes)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.NodeType != XmlNodeType.Element)
                        continue;

                    Topic t = new Topic();

                    t.LoadNode(childNode);

                    // The id match ignores case, and the first file with that id wins.
                    ReportIndex index = filesWithGuids.Find(delegate(ReportIndex x) { return t.Matches(x.Guid); });

                    if (index != null)
                        t.Path = index.Path;

                    layout.Add(t);
                }
            }

            return layout;
        }

        public void FindAndReplace(string guid, Topic newContent)
        {
            // Look for Topic

            Topic t = Topics.SearchByGuid(guid);

            // Nothing changes unless a topic with guid exists somewhere in the tree and
            // newContent's own id equals guid.
            if (t != null)
            {
                // Topic must exist and the IDs must match as well
                if (newContent.Matches(guid))
                {
                    if (this.Project != null)
                    {
                        // Re-reads the id of every content file on disk so that the old subtree's
                        // ids, taken from FlatTopicIds (the topic and all its descendants), can be
                        // mapped to project paths. The first file for each id is used, and ids
                        // with no file are left out.
                        ReportIndexCollectionBuilder builder = new ReportIndexCollectionBuilder();
                        ReportIndexCollection files = builder.Build(this.Project);

                        List<string> oldFiles = new List<string>();

                        foreach (string id in t.FlatTopicIds)
                        {
                            foreach (ReportIndex index in files)
                            {
                                if (id == index.Guid)
                                {
                                    oldFiles.Add(index.Path);
                                    break;
                                }
                            }
                        }

                        // The new entries are the root page and its direct children only, which
                        // matches the two-level shape that TopicCollectionBuilder makes.
                        List<string> newFiles = new List<string>();
                        newFiles.Add(newContent.Path);

                        foreach (Topic child in newContent.Content)
                            newFiles.Add(child.Path);

                        // Removal runs before adding, so a page that is in both lists ends up
                        // listed once.
                        this.Project.RemoveContent(oldFiles);
                        this.Project.AddContent(newFiles);
                    }

                    // OK, replace it
                    t.ReplaceChildren(newContent);
                }
            }
        }

        /// <summary>
        /// Searches the whole tree depth first and returns null when no topic matches or guid is
        /// empty.
        /// </summary>
        public Topic Find(string guid)
        {
            return Topics.SearchByGuid(guid);
        }
	}
}
