using System;
using System.Security.Cryptography;
using System.IO;

namespace Torvavo.Core.Sandcastle
{
	public static class StringExtensions
	{
		/// <summary>
		/// Extracts the text between double-quotes.
		/// </summary>
		/// <param name="text"></param>
		/// <returns>
		/// If the input does not contain two double-quotes, 
		/// the input is returned unchanged.
		/// </returns>
        public static string ExtractQuotedText(this string text)
        {
            string quotedText = text;

            // The +1 makes "not found" come out as 0 and otherwise points just past the opening
            // quote.
            int first = text.IndexOf('\"') + 1;

            if (first > 0)
            {
                // The search starts at the content start, so an empty pair like a="" gives "".
                int second = text.IndexOf('\"', first);

                if (second > 0)
                {
                    quotedText = text.Substring(first, (second - first));
                }
            }

            return quotedText;
        }

		public static string ContainingFolder(this string path)
		{
			string folder = Path.GetDirectoryName(path);

			// A relative directory of "." or a bare file name's empty one becomes the current
			// directory, so later Uri calls get an absolute base.
			if (folder == "." || folder == string.Empty)
				folder = Environment.CurrentDirectory;

			return folder;
		}

		public static string RelativeToFolder(this string fullPath, string basePath)
		{
			// A rooted path is an absolute URI on every system; on Unix, RelativeOrAbsolute would
			// read "/folder/file" as relative.
			Uri pathUri = new Uri(fullPath, Path.IsPathRooted(fullPath) ? UriKind.Absolute : UriKind.Relative);

			if (pathUri.IsAbsoluteUri)
			{
				// The trailing "/" makes Uri treat the base as a folder. Without it,
				// MakeRelativeUri would drop the last segment.
				Uri folderUri = new Uri(basePath + "/", UriKind.Absolute);

				Uri relUri = folderUri.MakeRelativeUri(pathUri);

				// Unescaping turns "%20" back into spaces before the separators are swapped to the
				// platform's.
				return Uri.UnescapeDataString(relUri.ToString())
					.Replace('/', Path.DirectorySeparatorChar);
			}

			return fullPath;
		}

		public static string AbsoluteFromFolder(this string relativePath, string basePath)
		{
			Uri pathUri = new Uri(relativePath, UriKind.RelativeOrAbsolute);

			if (pathUri.IsAbsoluteUri)
				return relativePath;

			Uri folderUri = new Uri(basePath + "/", UriKind.Absolute);

			Uri absoluteUri = new Uri(folderUri, pathUri);

			return absoluteUri.LocalPath;
		}
	}
}
