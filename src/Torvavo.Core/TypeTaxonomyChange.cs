/*
 * Describes a change of a type's kind by storing the type's full name and both kinds as text, with
 * Reason set to TypeTaxonomy.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    [Obsolete("Not used")]
    public class TypeTaxonomyChange : IDiscoveredTypeChange
    {
        public TypeTaxonomyChange()
        {
        }

        /// <summary>
        /// type is dereferenced, so a null type throws; unlike TypeInheritanceChange, null is not
        /// turned into an empty string.
        /// </summary>
        public TypeTaxonomyChange(TypeName type, TypeTaxonomy from, TypeTaxonomy to)
        {
            Type = type.FullName.ToString();
            From = from.ToString();
            To = to.ToString();
            Reason = TypeChangeReason.TypeTaxonomy;
        }

        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("From")]
        public string From { get; set; }

        [XmlAttribute("To")]
        public string To { get; set; }

        #region IDiscoveredTypeChange Members

        /// <summary>
        /// Only the four-argument constructor sets Reason; the parameterless one leaves the enum
        /// default.
        /// </summary>
        public TypeChangeReason Reason { get; set; }

        public string Code { get; set; }

        public string Message { get; set; }

        public string ToXml()
        {
            var sb = new StringBuilder();

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// For a type T changed from Class to Interface, this reads "T has changed from Class to
        /// Interface".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} has changed from {1} to {2}", 
                Type, From, To);
        }
    }
}
