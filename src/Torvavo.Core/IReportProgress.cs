/*
 * Contract for a receiver of ProgressIndication values passed to Report.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torvavo.Core
{
	public interface IReportProgress
	{
		void Report(ProgressIndication progress);
	}
}
