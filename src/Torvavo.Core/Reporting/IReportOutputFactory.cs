using System.Diagnostics.CodeAnalysis;

namespace Torvavo.Core.Reporting
{
    /// <summary>
    /// Defines a contract between a specific format and report generation.
    /// </summary>
	public interface IReportOutputFactory
	{
        /// <summary>
        /// Creates a report output for a product release difference.
        /// </summary>
        IReportOutput Create(IProductReleaseDifference difference);

        /// <summary>
        /// Creates a report output for an assembly difference.
        /// </summary>
        IReportOutput Create(IAssemblyDifference difference);

        /// <summary>
        /// Creates a report output for a type difference.
        /// </summary>
        IReportOutput Create(ITypeDifference difference);
    }
}
