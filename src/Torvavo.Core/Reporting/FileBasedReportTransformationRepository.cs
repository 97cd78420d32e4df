/*
 * Looks up XSLT files inside one folder, using fixed file names for the summary, assembly and type
 * subjects in Html, Maml and Xml. A transformation is returned only if the mapped file exists at
 * lookup time, and Md has no entry here.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class FileBasedReportTransformationRepository : IReportTransformationRepository
    {
        private Dictionary<TypeFormatPair, string> typeFileMap = new Dictionary<TypeFormatPair, string>();

        public FileBasedReportTransformationRepository(string folder)
        {
            this.Folder = folder;

            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Html), "HtmlSummary.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Html), "HtmlAssembly.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Html), "HtmlType.xslt");

            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Maml), "MamlSummary.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Maml), "MamlAssembly.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Maml), "MamlType.xslt");

            typeFileMap.Add(new TypeFormatPair(typeof(IProductReleaseDifference), ReportFormat.Xml), "XmlSummary.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(IAssemblyDifference), ReportFormat.Xml), "XmlAssembly.xslt");
            typeFileMap.Add(new TypeFormatPair(typeof(ITypeDifference), ReportFormat.Xml), "XmlType.xslt");
        }

        private string Folder { get; set; }
        public IReportTransformation Find(Type objectType, ReportFormat format)
        {
            TypeFormatPair pair = new TypeFormatPair(objectType, format);
            if (typeFileMap.ContainsKey(pair))
            {
                // Example: folder D with the summary subject and Html gives D\HtmlSummary.xslt.
                // The file is checked now but read only when the transformation first runs.
                string fullPath = Path.Combine(Folder, typeFileMap[pair]);
                if (File.Exists(fullPath))
                {
                    return new FileBasedReportTransformation(fullPath);
                }
            }
            // Null both for unmapped pairs and for mapped files that are absent.
            return null;
        }
    }
}
