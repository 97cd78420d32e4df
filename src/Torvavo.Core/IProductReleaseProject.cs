/*
 * Project switches that choose whether removals, additions, changes and obsolete items are
 * reported.
 */
namespace Torvavo.Core
{
	public interface IProductReleaseProject
	{
		bool ReportOnRemovals { get; }
		bool ReportOnAdditions { get; }
		bool ReportOnChanges { get; }
		bool ReportOnObsolete { get; }
	}
}
