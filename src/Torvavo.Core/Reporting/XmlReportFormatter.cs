namespace Torvavo.Core.Reporting
{
    using System;

    /// <summary>
    /// Writes the flattened XML directly; the transformation argument is not used by this
    /// formatter.
    /// </summary>
    public class XmlReportFormatter : IReportFormatter
    {
		public string Extension
		{
			get
			{
				return ".xml";
			}
		}

        public void Execute(IFlattenToXml flattenable, IReportTransformation transformation, IReportOutput output)
        {
            try
            {
                // ToXml's text comes from a StringWriter and so declares utf-16, while the report
                // file is written as UTF-8.
                output.Execute(flattenable.ToXml().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "<?xml version=\"1.0\" encoding=\"utf-8\"?>"));
            }
            catch(Exception ex)
            {
                throw new ReportGenerationException(
                    string.Format("Error generating xml report {0}", output.Path),
                    ex
                    );
            }
        }
    }
}
