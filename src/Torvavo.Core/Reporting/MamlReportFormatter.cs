/*
 * Produces a MAML report by passing the transformation's output straight to the report output, and
 * rethrows any exception from either step as a ReportGenerationException that names the output
 * path.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    public class MamlReportFormatter : IReportFormatter
    {
        public string Extension
        {
            get
            {
                // File extension used for MAML reports.
                return ".aml";
            }
        }

        public void Execute(IFlattenToXml flattenable, IReportTransformation transformation, IReportOutput output)
        {
            try
            {
                // The transform output is written unchanged, with no tag replacement.
                string content = transformation.Transform(flattenable);
                output.Execute(content);
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception.
                throw new ReportGenerationException(string.Format("Error generating MAML format report {0}", output.Path), e);
            }
        }
    }
}
