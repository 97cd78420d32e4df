/*
 * Builds a report style from up to four text files in one folder, holding head content,
 * stylesheet, heading and footer. Each missing file leaves its property as an empty string, and
 * IsValid is true when at least one of the four is non-empty.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.IO;
    public class FileBasedReportStyler : IReportStyler
    {
        private readonly string DefaultHeadTagFile = "headtag.txt";
        private readonly string DefaultStyleTagFile = "styletag.txt";
        private readonly string DefaultHeadingFile = "heading.txt";
        private readonly string DefaultFooterFile = "footer.txt";

        public FileBasedReportStyler(string folder)
        {
            // A null or empty folder throws before any file is read; a folder that does not exist
            // just yields four empty parts and IsValid false.
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException();
            }

            this.HeadTag = LoadIfExists(folder, DefaultHeadTagFile);
            this.StyleTag = LoadIfExists(folder, DefaultStyleTagFile);
            this.HeadingText = LoadIfExists(folder, DefaultHeadingFile);
            this.FooterText = LoadIfExists(folder, DefaultFooterFile);
        }

        public string HeadTag { get; set; }
        public string StyleTag { get; set; }
        public string HeadingText { get; set; }
        public string FooterText { get; set; }

        public bool IsValid
        {
            get
            {
                return !(string.IsNullOrEmpty(this.HeadTag) && string.IsNullOrEmpty(this.StyleTag) && string.IsNullOrEmpty(this.HeadingText) && string.IsNullOrEmpty(this.FooterText));
            }
        }

        /// <summary>
        /// Reads the whole file as text, e.g. a folder holding only styletag.txt gives StyleTag its
        /// contents, three empty parts and IsValid true.
        /// </summary>
        private string LoadIfExists(string folder, string fileName)
        {
            string filePath = Path.Combine(folder, fileName);
            if (File.Exists(filePath))
            {
                using (TextReader reader = new StreamReader(filePath))
                {
                    return reader.ReadToEnd();
                }
            }
            return string.Empty;
        }
    }
}
