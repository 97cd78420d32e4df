/*
 * Reads and writes single-line project item entries: a line counts as an item when its trimmed
 * text starts with a tag, and its path is the first quoted text on the line.
 */
using System;

namespace Torvavo.Core.Sandcastle
{
	public class ProjectItem
	{
		public static readonly string ContentTag = "<Content";
		public static readonly string NoneTag = "<None";
		public static readonly string ContentLayoutTag = "<ContentLayout";
		public static readonly string IncludeEqual = "Include=";

		public ProjectItem() { }

		public ProjectItem(string path)
		{
			Path = path;
		}

		public string Path
		{
			get;
			private set;
		}

		public void Parse(string line)
		{
			Parse(line, ContentTag);
		}

		/// <summary>
		/// A line that does not start with itemName leaves Path as it was.
		/// </summary>
		public void Parse(string line, string itemName)
		{
			if (LineMatches(line, itemName))
				Path = line.ExtractQuotedText();
		}

		public override string ToString()
		{
			// Always writes a Content entry: the path "a.aml" gives <Content Include="a.aml" />.
			return string.Format("{0} Include=\"{1}\" />", ContentTag, Path);
		}

		public override int GetHashCode()
		{
			return Path.GetHashCode();
		}

		public static bool LineMatches(string line, string tagName)
		{
			// Prefix test after trimming, so "<ContentLayout" lines also match ContentTag.
			return line.Trim().StartsWith(tagName);
		}

		public static bool LineMatches(string line)
		{
			return LineMatches(line, ContentTag);
		}
	}
}
