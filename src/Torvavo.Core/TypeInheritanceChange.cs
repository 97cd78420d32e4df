/*
 * Records a base-type change as two XML attributes. Null type names are stored as empty strings,
 * and a readable sentence is built from the two values.
 */
using System.Xml.Serialization;
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    public class TypeInheritanceChange
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to read this type back.
        /// </summary>
        public TypeInheritanceChange()
        {
        }

        public TypeInheritanceChange(TypeName from, TypeName to)
        {
            From = from == null ? string.Empty : from.FullName.ToString();
            To = to == null ? string.Empty : to.FullName.ToString();
        }

        [XmlAttribute("From")]
        public string From { get; set; }

        [XmlAttribute("To")]
        public string To { get; set; }

        public override string ToString()
        {
            // An empty To means the base was dropped; for example, From "Base" reads "No longer
            // inherits from Base".
            if (string.IsNullOrEmpty(To))
            {
                return string.Format("No longer inherits from {0}", From);
            }
            return string.Format("Base type changed from {0} to {1}", From, To);
        }
    }
}
