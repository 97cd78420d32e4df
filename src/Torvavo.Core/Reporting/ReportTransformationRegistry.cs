/*
 * Searches the repositories in the order they were added and returns the first transformation
 * found for the type and format. There is no validity check, and the result is null when none
 * matches.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.Collections.Generic;

    public class ReportTransformationRegistry
    {
        List<IReportTransformationRepository> repositories = new List<IReportTransformationRepository>();

        public void Add(IReportTransformationRepository repo)
        {
            repositories.Add(repo);
        }

        public IReportTransformation Find(Type objectType, ReportFormat format)
        {
            foreach (var repo in repositories)
            {
                var result = repo.Find(objectType, format);

                if (result != null)
                    return result;
            }

            return null;
        }
    }
}
