/*
 * Adds a depth-first search by topic id to a collection of topics.
 */
using System;

namespace Torvavo.Core.Sandcastle
{
	public class TopicCollection : System.Collections.ObjectModel.Collection<Topic>
	{
		public Topic SearchByGuid(string guid)
		{
			Topic t = null;

			if (!String.IsNullOrEmpty(guid))
			{
				// Each topic is checked before its subtree, and the first match ends the search;
				// an empty guid gives null.
				foreach (Topic curr in this)
				{
					if (curr.Matches(guid))
					{
						t = curr;
						break;
					}

					t = curr.SearchByGuid(guid);

					if (t != null)
						break;
				}
			}

			return t;
		}
	}
}
