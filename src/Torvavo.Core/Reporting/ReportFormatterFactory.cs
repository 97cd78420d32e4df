/*
 * Chooses the report formatter for the project's format. The constructor takes a snapshot of the
 * format and the styler strings, and only the HTML formatter receives the styling. An unknown
 * format throws ArgumentException when Create is called.
 */
namespace Torvavo.Core.Reporting
{
    using System;

    public class ReportFormatterFactory : IReportFormatterFactory
    {
        /// <summary>
        /// ReportStyler is read for every format, so it must be set even when the output is not
        /// HTML.
        /// </summary>
        public ReportFormatterFactory(ProductReleaseProject project)
        {
            this.Format = project.ReportFormat;
            this.HeadContent = project.ReportStyler.HeadTag;
            this.StyleContent = project.ReportStyler.StyleTag;
            this.HeaderText = project.ReportStyler.HeadingText;
            this.FooterText = project.ReportStyler.FooterText;
        }

        private ReportFormat Format { get; set; }
        private string HeadContent { get; set; }
        private string StyleContent { get; set; }
        private string HeaderText { get; set; }
        private string FooterText { get; set; }

        /// <summary>
        /// Each call returns a new formatter instance.
        /// </summary>
        public IReportFormatter Create()
        {
            IReportFormatter result = null;

            switch (this.Format)
            {
                case ReportFormat.Xml:
                    result = new XmlReportFormatter();
                    break;
                case ReportFormat.Html:
                    result = new HtmlReportFormatter {
                        HeadContent = this.HeadContent,
                        StyleContent = this.StyleContent,
                        HeaderText = this.HeaderText,
                        FooterText = this.FooterText
                    };
                    break;
                case ReportFormat.Maml:
                    result = new MamlReportFormatter();
                    break;
                case ReportFormat.Md:
                    result = new MarkdownReportFormatter();
                    break;
                default:
                    throw new ArgumentException("Unrecognised report format", "format");
            }

            return result;
        }
    }
}
