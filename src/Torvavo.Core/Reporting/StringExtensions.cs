namespace Torvavo.Core.Reporting
{
    using System.Text.RegularExpressions;
    using System.IO;

    public static class StringExtensions
    {
        /// <summary>
        /// Removes every character that is invalid in a file name, and the angle brackets that
        /// Windows forbids, on every system. For example, "List&lt;T&gt;" becomes "ListT".
        /// </summary>
        public static string ToSafeFileName(this string fileName)
        {
            // Regex.Escape keeps characters such as '\' from being read as regex syntax inside the
            // character class.
            string regexSearch = string.Format("[{0}]", Regex.Escape(new string(Path.GetInvalidFileNameChars()) + "<>"));

            Regex regex = new Regex(
                regexSearch, 
                RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant
                );

            return regex.Replace(fileName, string.Empty);
        }
    }
}
