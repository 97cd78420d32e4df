/*
 * Contract for looking up a report styler by its style name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torvavo.Core.Reporting
{
	public interface IReportStyleRepository
	{
		IReportStyler Find(string styleName);
	}
}
