/*
 * Builds a two-level topic tree from a collection of reports.
 */
using System;
using System.IO;
using Torvavo.Core.Reporting;

namespace Torvavo.Core.Sandcastle
{
	public class TopicCollectionBuilder
	{
		public Topic Build(ReportIndexCollection items)
		{
			Topic topic = null;

			// The first report becomes the root and the rest become its direct children in order:
			// A, B, C gives A with children B and C. An empty collection gives null.
			foreach (ReportIndex index in items)
			{
				if (topic == null)
				{
					topic = new Topic(index.Guid, index.Title);
					topic.Path = index.Path;
				}
				else
				{
					topic.Add(new Topic(index.Guid, index.Title) { Path = index.Path });
				}
			}

			return topic;
		}
	}
}
