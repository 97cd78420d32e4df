using System.Xml.Serialization;
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    public class TypeNameReference
    {
        private Identifier ident = new Identifier();

        public TypeNameReference()
        {
        }

        /// <summary>
        /// FullName joins the name with the namespace; name must not be null.
        /// </summary>
        public TypeNameReference(string name, string namespaceName, string guid)
        {
            TypeName = name;
            FullName = name.FullyQualifyName(namespaceName);
            Identifier = guid;
        }

        /// <summary>
        /// Every set replaces the whole Identifier, so the stored value is whatever the new
        /// Identifier yields.
        /// </summary>
        [XmlAttribute("ID")]
        public string Identifier
        {
            get { return ident.Value; }
            set { ident = new Identifier(value); }
        }

        [XmlAttribute("TypeName")]
        public string TypeName { get; set; }

        [XmlAttribute("FullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Angle brackets are removed from the generic name, e.g. List&lt;T&gt; reads as ListT. The
        /// setter fills TypeName only when it has none, so a serialisation round trip keeps the
        /// original name.
        /// </summary>
        [XmlAttribute("SafeName")]
        public string SafeName
        {
            get
            {
                return TypeName.Replace("<", "").Replace(">", "");
            }

            set
            {
                if (TypeName == null)
                    TypeName = value;
            }
        }
    }
}
