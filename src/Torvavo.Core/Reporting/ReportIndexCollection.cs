/*
 * A collection of report index entries. The list constructor wraps the given list instead of
 * copying it, as Collection<T> does.
 */
namespace Torvavo.Core.Reporting
{
	using System.Collections.ObjectModel;
	using System.Collections.Generic;

	public class ReportIndexCollection : Collection<ReportIndex>
	{
		public ReportIndexCollection() : base() { }
		public ReportIndexCollection(IList<ReportIndex> items) : base(items) { }
	}
}
