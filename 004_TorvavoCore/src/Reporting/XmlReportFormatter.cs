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
                output.Execute(flattenable.ToXml());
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
