/*
 * Turns project content files into report indexes by reading each existing file's topic id and
 * pairing it with the path; Title is left unset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Torvavo.Core.Reporting;

namespace Torvavo.Core.Sandcastle
{
	internal class ReportIndexCollectionBuilder
	{
		public ReportIndexCollection Build(Project sandcastleProject)
        {
            return Build(sandcastleProject.Content);
		}

        public ReportIndexCollection Build(IEnumerable<string> files)
        {
			ReportIndexCollection collection = new ReportIndexCollection();

			// Files missing on disk are skipped, so the result can be shorter than the input; the
			// order follows the input.
			foreach (string file in files)
			{
				if (File.Exists(file))
				{
			        Identifier id = TopicIdReader.LoadFrom(file);

					ReportIndex index = new ReportIndex();
					index.Guid = id.Value;
					index.Path = file;

					collection.Add(index);
				}
			}

			return collection;
		}
	}
}
