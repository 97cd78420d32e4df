/*
 * Declares a formatter, created through its factory, that applies a report transformation to
 * flattenable content for an output and exposes its file extension.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;

namespace Torvavo.Core.Reporting
{
	public interface IReportFormatter
	{
		string Extension { get; }
		void Execute(IFlattenToXml flattenable, IReportTransformation transformation, IReportOutput output);
	}

	public interface IReportFormatterFactory
	{
		IReportFormatter Create();
	}
}
