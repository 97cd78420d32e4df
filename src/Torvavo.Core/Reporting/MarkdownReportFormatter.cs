/*
 * Produces a Markdown report by running the given transformation on the flattened XML and handing
 * the text to the output; unlike the HTML formatter, it inserts no head, style, header or footer
 * fragments.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    public class MarkdownReportFormatter : IReportFormatter
    {

        public string Extension
        {
            get
            {
                // File extension used for Markdown reports.
                return ".md";
            }
        }

        public void Execute(IFlattenToXml flattenable, IReportTransformation transformation, IReportOutput output)
        {
            try
            {
                // The transform output is written unchanged. Errors are wrapped with the output
                // path.
                string content = transformation.Transform(flattenable);
                output.Execute(content);
            }
            catch (Exception e)
            {
                // The inner exception keeps the original failure.
                throw new ReportGenerationException(string.Format("Error generating markdown report {0}", output.Path), e);
            }
        }
    }
}
