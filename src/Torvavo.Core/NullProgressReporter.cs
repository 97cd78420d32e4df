namespace Torvavo.Core
{
    /// <summary>
    /// A null implementation of <see cref="IReportProgress"/>.
    /// Used as necessary to satisfy the requirements of the interface without introducing null checks.
    /// </summary>
    public class NullProgressReporter : IReportProgress
    {
        /// <summary>
        /// Null, do-nothing implementation of report.
        /// </summary>
        /// <param name="progress"></param>
        public void Report(ProgressIndication progress)
        {
        }
    }
}
