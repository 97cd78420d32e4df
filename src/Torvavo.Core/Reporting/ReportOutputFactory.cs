/*
 * Creates file outputs in a single folder, each named after the difference plus the formatter's
 * extension. Only type names pass through ToSafeFileName, so "List<T>" with ".xml" becomes
 * "ListT.xml". Release and assembly names are used exactly as given.
 */
namespace Torvavo.Core.Reporting
{
	using System.IO;

    public class ReportOutputFactory : IReportOutputFactory
    {
		public ReportOutputFactory(string folder, string extension)
		{
			Folder = folder;
			Extension = extension;
		}

		private string Folder { get; set; }
		private string Extension { get; set; }

        public IReportOutput Create(IProductReleaseDifference difference)
        {
            return new FileReportOutput(Path.Combine(Folder, difference.Name + Extension));
        }

        public IReportOutput Create(IAssemblyDifference difference)
        {
			return new FileReportOutput(Path.Combine(Folder, difference.Name + Extension));
        }

        public IReportOutput Create(ITypeDifference difference)
        {
			return new FileReportOutput(Path.Combine(Folder, difference.Name.ToSafeFileName() + Extension));
        }
    }
}
