/*
 * Offers one file-based style, taken from its folder whatever name is requested. Find returns a
 * new FileBasedReportStyler on each call when the name is non-empty and the folder exists, and
 * null otherwise; the constructor rejects a null or empty folder.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.IO;
    public class FileBasedStyleRepository : IReportStyleRepository
    {
        public FileBasedStyleRepository(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException();
            }

            this.Folder = folder;
        }

        private string Folder { get; set; }

        public IReportStyler Find(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }

            if (Directory.Exists(Folder))
            {
                return new FileBasedReportStyler(Folder);
            }

            return null;
        }
    }
}
