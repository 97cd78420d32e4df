/*
 * Turns a difference into an HTML report. The transformation produces the page, then the content
 * of the style, head, header and footer tags is replaced by the formatter's own text, and the
 * result goes to the output. Each replacement runs only when its property is non-empty, and any
 * failure is rethrown as ReportGenerationException naming the output path.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    public class HtmlReportFormatter : IReportFormatter
    {
        public string HeadContent { get; set; }
        public string StyleContent { get; set; }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }

        public string Extension
        {
            get
            {
                return ".html";
            }
        }

        /// <summary>
        /// The inner exception keeps the original failure, whether it came from the transformation,
        /// a replacement or writing the output.
        /// </summary>
        public void Execute(IFlattenToXml flattenable, IReportTransformation transformation, IReportOutput output)
        {
            try
            {
                string content = transformation.Transform(flattenable);
                Save(content, output);
            }
            catch (Exception e)
            {
                throw new ReportGenerationException(String.Format("Error generating Html report to {0}", output.Path), e);
            }
        }

        /// <summary>
        /// Replacements run in the order style, head, header, footer, each working on the result of
        /// the previous one.
        /// </summary>
        private void Save(string htmlOutput, IReportOutput output)
        {
            if (!String.IsNullOrEmpty(this.StyleContent))
            {
                TagContentReplacer styleReplacer = new TagContentReplacer("style");
                htmlOutput = styleReplacer.ReplaceWith(htmlOutput, this.StyleContent);
            }

            if (!string.IsNullOrEmpty(this.HeadContent))
            {
                TagContentReplacer headReplacer = new TagContentReplacer("head");
                htmlOutput = headReplacer.ReplaceWith(htmlOutput, this.HeadContent);
            }

            if (!string.IsNullOrEmpty(this.HeaderText))
            {
                TagContentReplacer headerReplacer = new TagContentReplacer("header");
                htmlOutput = headerReplacer.ReplaceWith(htmlOutput, HeaderText);
            }
            if (!String.IsNullOrEmpty(this.FooterText))
            {
                TagContentReplacer footerReplacer = new TagContentReplacer("footer");
                htmlOutput = footerReplacer.ReplaceWith(htmlOutput, FooterText);
            }
            output.Execute(htmlOutput);
        }
    }
}
