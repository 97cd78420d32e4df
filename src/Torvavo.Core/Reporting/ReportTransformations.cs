/*
 * Declares a transformation that turns flattenable content into report text, and a repository that
 * finds one by object type and report format.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Torvavo.Core.Reporting
{
    public interface IReportTransformation
    {
        string Transform(IFlattenToXml flattenable);
    }

    public interface IReportTransformationRepository
    {
        IReportTransformation Find(Type objectType, ReportFormat format);
    }

}
