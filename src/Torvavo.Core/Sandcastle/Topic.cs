/*
 * Models one topic of a content layout, holding its XML attributes, an optional page path and its
 * child topics. LoadNode builds the subtree from XML, and WriteXml writes it back with every
 * stored attribute. The id attribute drives matching and search.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Sandcastle
{
    using Torvavo.Core.Reporting;

    public class Topic
	{
		private const string IdAttributeText = "id";
		private const string TitleAttributeText = "title";

		/// <summary>
		/// Every attribute read from XML is kept here so that WriteXml writes it back; Id and Title
		/// are views over the "id" and "title" entries.
		/// </summary>
		private Dictionary<string, string> attributes = new Dictionary<string, string>();

		public Topic()
		{
			Children = new TopicCollection();
		}

		public Topic(string id, string title)
			: this()
		{
			Id = id;
			Title = title;
		}

		/// <summary>
		/// An absent id reads as an empty string, which never matches.
		/// </summary>
		private string Id
		{
			get
			{
				if (attributes.ContainsKey(IdAttributeText))
					return attributes[IdAttributeText];
				else
					return String.Empty;
			}
			set
			{
				if (attributes.ContainsKey(IdAttributeText))
					attributes[IdAttributeText] = value;
				else
					attributes.Add(IdAttributeText, value);
			}
		}

		private string Title
		{
			get
			{
				if (attributes.ContainsKey(TitleAttributeText))
					return attributes[TitleAttributeText];
				else
					return String.Empty;
			}
			set
			{
				if (attributes.ContainsKey(TitleAttributeText))
					attributes[TitleAttributeText] = value;
				else
					attributes.Add(TitleAttributeText, value);
			}
		}

		/// <summary>
		/// Path is not written to the XML; it is set from the project's files.
		/// </summary>
		public string Path { get; set; }

		private TopicCollection Children
		{
			get;
			set;
		}

		public void Add(Topic topic)
		{
			Children.Add(topic);
		}

		public void Add(IEnumerable<Topic> topics)
		{
			foreach (Topic t in topics)
				this.Children.Add(t);
		}

		public void ClearChildren()
		{
			Children.Clear();
		}

		/// <summary>
		/// Title is copied and the children are taken over, while Id and Path stay as they were;
		/// the same child objects then belong to both topics. Setting Title adds a title attribute
		/// even when fromTopic had none, as an empty string.
		/// </summary>
		public void ReplaceChildren(Topic fromTopic)
		{
			ClearChildren();

			this.Title = fromTopic.Title;

			foreach (Topic t in fromTopic.Children)
				Children.Add(t);
		}

		/// <summary>
		/// Looks only among descendants, never at this topic itself.
		/// </summary>
		public Topic SearchByGuid(string guid)
		{
			return Children.SearchByGuid(guid);
		}

		public ReadOnlyCollection<Topic> Content
		{
			get
			{
				return new ReadOnlyCollection<Topic>(Children);
			}
		}

		/// <summary>
		/// Pre-order: this topic's id first, then each child's subtree. For example, A with
		/// children B (which has child C) and D gives A, B, C, D, and an absent id adds an empty
		/// string.
		/// </summary>
		public ReadOnlyCollection<string> FlatTopicIds
		{
			get
			{
				List<string> ids = new List<string>();

				ids.Add(Id);

				foreach (Topic t in Children)
					ids.AddRange(t.FlatTopicIds);

				return new ReadOnlyCollection<string>(ids);
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("Topic");

			foreach (string key in attributes.Keys)
			{
				string value = attributes[key];

				writer.WriteAttributeString(key, value);
			}

			foreach (Topic t in Children)
				t.WriteXml(writer);

			writer.WriteEndElement();
		}

		public void LoadNode(XmlNode node)
		{
			if (node != null)
			{
				// Dictionary.Add throws on a key already present, so loading a node with an id
				// into a Topic built with an id throws ArgumentException.
				foreach (XmlAttribute attribute in node.Attributes)
					this.attributes.Add(attribute.Name, attribute.Value);

				if (node.ChildNodes.Count != 0)
				{
					// Every child element becomes a Topic, with no filtering by element name;
					// comments are skipped.
					foreach (XmlNode child in node.ChildNodes)
					{
						if (child.NodeType != XmlNodeType.Element)
							continue;

						Topic t = new Topic();

						t.LoadNode(child);

						this.Children.Add(t);
					}
				}
			}
		}

		public bool Matches(string id)
		{
			bool result = false;

			// The comparison ignores case, and an empty id on either side gives false.
			if (!String.IsNullOrEmpty(Id) && !String.IsNullOrEmpty(id))
			{
				result = (String.Compare(this.Id, id, true) == 0);
			}

			return result;
		}
	}
}
