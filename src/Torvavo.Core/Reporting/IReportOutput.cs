/*
 * Contract for a report destination with a Path that receives report content as a string.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.XPath;

namespace Torvavo.Core.Reporting
{
	public interface IReportOutput
	{
		string Path { get; }

		void Execute(string reportContent);
	}
}
