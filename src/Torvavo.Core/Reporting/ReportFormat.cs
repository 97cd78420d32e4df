/*
 * Lists the report formats by which report transformations are looked up.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Torvavo.Core.Reporting
{
    [Serializable]
    public enum ReportFormat
    {
        Html,
        Maml,
        Xml,
        Md
    }
}
