/*
 * Represents one source-code token as an XML element: the element name gives the kind of token and
 * the content is the token text. The subclasses set the element name for each kind: kw, ident, tn
 * and punc. WriteXml produces the element. ToString runs WriteXml on a plain XmlTextWriter to get
 * just that element. SaveTo and ToXml go through XmlSerializer, which adds a declaration and a
 * root element for the runtime type.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.IO;
using System.Xml.XPath;
using System.Resources;

namespace Torvavo.Core
{
    public class SourceCodeTag : IXmlSerializable, IFlattenToXml
    {
        public SourceCodeTag()
        {
        }

        public SourceCodeTag(string tagName, string tagValue)
        {
            Name = tagName;
            Value = tagValue;
        }

        public string Name { get; set; }
        public string Value { get; set; }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
        }

        public void WriteXml(XmlWriter writer)
        {
            // Name is used as the element name, so it has to be a valid XML name before writing.
            writer.WriteStartElement(Name);

            //
            // Need to use WriteRaw to avoid quotes, etc.
            //
            writer.WriteRaw(Value);

            writer.WriteEndElement();
        }

        #endregion

        //
        // Writing to a string...we don't want to display the xml instance element
        //
        public override string ToString()
        {
            using (TextWriter tw = new StringWriter())
            {
                using (XmlWriter writer = new XmlTextWriter(tw))
                {
                    WriteXml(writer);
                }

                return tw.ToString();
            }
        }

        public void SaveTo(TextWriter writer)
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.Serialize(writer, this);
        }

        public string ToXml()
        {
            using (StringWriter sw = new StringWriter())
            {
                this.SaveTo(sw);
                return sw.ToString();
            }
        }
    }

    public class KeywordTag : SourceCodeTag
    {
        public KeywordTag()
        {
        }

        public KeywordTag(string name)
            : base("kw", name)
        {
        }
    }

    public class IdentifierTag : SourceCodeTag
    {
        public IdentifierTag()
        {
        }

        public IdentifierTag(string name)
            : base("ident", name)
        {
        }
    }

    public class TypeNameTag : SourceCodeTag
    {
        public TypeNameTag()
        {
        }

        /// <summary>
        /// Value is later written raw, so the angle brackets of a generic name such as
        /// List&lt;int&gt; are turned into entities here to keep the element well-formed.
        /// </summary>
        public TypeNameTag(string name)
            : base("tn", name.Replace("<", "&lt;").Replace(">", "&gt;"))
        {
        }
    }

    public class PunctuationTag : SourceCodeTag
    {
        public PunctuationTag()
        {
        }

        public PunctuationTag(string name)
            : base("punc", name)
        {
        }
    }
}
