/*
 * Finds a page's topic id by scanning its text lines for one whose trimmed text starts with
 * "<topic" and taking the first quoted text on that line.
 */
using System.IO;

namespace Torvavo.Core.Sandcastle
{
    public static class TopicIdReader
    {
        /// <summary>
        /// Opens the file and closes it again after reading.
        /// </summary>
        public static Identifier LoadFrom(string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                return LoadFrom(sr);
            }
        }

        public static Identifier LoadFrom(TextReader reader)
        {
            string id = string.Empty;

            string data = reader.ReadLine();

            while (data != null)
            {
                // The whole input is read and each matching line overwrites id, so the last one
                // wins; with no match the identifier holds an empty string.
                if (!string.IsNullOrEmpty(data) && data.Trim().StartsWith("<topic"))
                    id = data.ExtractQuotedText();

                data = reader.ReadLine();
            }

            return new Identifier(id);
        }
    }
}
