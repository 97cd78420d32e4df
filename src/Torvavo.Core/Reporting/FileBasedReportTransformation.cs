/*
 * Applies an XSLT file from disk to a difference. The stylesheet text is read lazily on the first
 * Transform and reused afterwards, and each Transform builds a new XmlTransformer from that text.
 */
namespace Torvavo.Core.Reporting
{
    using System.IO;
    /// <summary>
    /// Applies XSLT transformations to an object graph to produce a report.
    /// </summary>
    public class FileBasedReportTransformation : IReportTransformation
    {
        private string stylesheetContent = string.Empty;

        public FileBasedReportTransformation(string stylesheetPath)
        {
            this.StyleSheetPath = stylesheetPath;
        }

        private string StyleSheetPath { get; set; }
        private string StyleSheetContent
        {
            get
            {
                // Caches only non-empty content, so a missing or empty file is checked again on
                // every access and yields an empty string.
                if (string.IsNullOrEmpty(this.stylesheetContent) && File.Exists(this.StyleSheetPath))
                {
                    using (TextReader reader = new StreamReader(this.StyleSheetPath))
                    {
                        stylesheetContent = reader.ReadToEnd();
                    }
                }
                return stylesheetContent;
            }
        }

        public string Transform(IFlattenToXml flattenable)
        {
            XmlTransformer transformer = new XmlTransformer(this.StyleSheetContent);
            return transformer.Transform(flattenable.ToXml());
        }
    }
}
