using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Torvavo.Core
{
    /// <summary>
    /// The source form of a declaration as a run of tags; in XML it is written as those tags, e.g.
    /// &lt;kw&gt;abstract&lt;/kw&gt;&lt;tn&gt;int&lt;/tn&gt;&lt;ident&gt;Count&lt;/ident&gt;.
    /// </summary>
    public class SourceCode : Collection<SourceCodeTag>, IXmlSerializable
    {
        /// <summary>
        /// Appends the tags of another piece of code.
        /// </summary>
        public void Add(SourceCode code)
        {
            foreach (SourceCodeTag tag in code)
            {
                Add(tag);
            }
        }

        /// <summary>
        /// The text form is the tags one after another, as SourceCodeTag writes each to a string.
        /// </summary>
        public static implicit operator string(SourceCode code)
        {
            return code == null ? null : string.Concat<SourceCodeTag>(code);
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.Skip();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (SourceCodeTag tag in this)
            {
                tag.WriteXml(writer);
            }
        }

        #endregion
    }
}
