/*
 * Maps each pair of report subject and output format to the name of an XSLT stylesheet embedded in
 * the assembly. The subjects are the summary, assembly and type difference interfaces, and the
 * formats are Html, Md, Maml and Xml, giving twelve entries. Find wraps the mapped name in a new
 * EmbeddedResourceTransformation, so the stylesheet is read only when a transform runs.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.Collections.Generic;
    public class EmbeddedReportTransformationRepository : IReportTransformationRepository
    {
        /// <summary>
        /// Keyed by TypeFormatPair, so a lookup matches only if that type compares equal on its
        /// type and format values; adding the same pair twice throws in the constructor.
        /// </summary>
        private Dictionary<TypeFormatPair, string> typeFileMap = new Dictionary<TypeFormatPair, string>();

        public EmbeddedReportTransformationRepository()
        {
            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Html), "Torvavo.Core.Reporting.SummaryHtml.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Html), "Torvavo.Core.Reporting.AssemblyHtml.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Html), "Torvavo.Core.Reporting.TypeHtml.xslt");

            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Md), "Torvavo.Core.Reporting.SummaryMd.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Md), "Torvavo.Core.Reporting.AssemblyMd.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Md), "Torvavo.Core.Reporting.TypeMd.xslt");

            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Maml), "Torvavo.Core.Reporting.SummaryMaml.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Maml), "Torvavo.Core.Reporting.AssemblyMaml.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Maml), "Torvavo.Core.Reporting.TypeMaml.xslt");

            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Xml), "XmlSummary.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Xml), "XmlAssembly.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Xml), "XmlType.xslt");
        }



        /// <summary>
        /// Returns a fresh transformation on each call, and returns null for unmapped pairs, such
        /// as any type other than the three interfaces, rather than throwing.
        /// </summary>
        public IReportTransformation Find(Type objectType, ReportFormat format)
        {
            TypeFormatPair pair = new TypeFormatPair(objectType, format);
            if (typeFileMap.ContainsKey(pair))
            {
                return new EmbeddedResourceTransformation(typeFileMap[pair]);
            }
            return null;
        }
    }
}
