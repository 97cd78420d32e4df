/*
 * Searches the repositories in the order they were added and returns the first style that is found
 * and valid. Invalid styles are skipped, and the result is null when no repository has a valid
 * style.
 */
namespace Torvavo.Core.Reporting
{
    using System.Collections.Generic;

    public class ReportStyleRegistry
    {
        List<IReportStyleRepository> repositories = new List<IReportStyleRepository>();

        public void Add(IReportStyleRepository repo)
        {
            repositories.Add(repo);
        }

        public IReportStyler Find(string styleName)
        {
            IReportStyler result = null;

            foreach (var repo in repositories)
            {
                var style = repo.Find(styleName);

                if (style != null && style.IsValid)
                {
                    result = style;
                    break;
                }
            }

            return result;
        }
    }
}
