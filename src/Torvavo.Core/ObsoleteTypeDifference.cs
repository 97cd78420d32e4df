namespace Torvavo.Core
{
    using System.Xml.Serialization;
    using Introspection;

    /// <summary>
    /// A data holder for the class data required when viewing a difference between obsolete types.
    /// </summary>
    public class ObsoleteTypeDifference
    {
        /// <summary>
        /// Instantiates the data holder.
        /// </summary>
        public ObsoleteTypeDifference()
        {
        }

        /// <summary>
        /// Instantiates the data holder.
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="message"></param>
        public ObsoleteTypeDifference(TypeName typeName, string message)
        {
            // All four values are copied once at construction, which gives XmlSerializer plain
            // string attributes to write. A null typeName throws here.
            Name = typeName.Name;
            Namespace = typeName.Namespace;
            // FullName is converted to a string because the XML attribute must hold text rather
            // than the TypeName object.
            FullName = typeName.FullName.ToString();
            Message = message;
        }

        /// <summary>
        /// Gets or sets the class name.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the class namespace.
        /// </summary>
        [XmlAttribute("Namespace")]
        public string Namespace { get; set; }

        /// <summary>
        /// Gets or sets the classes fully qualified name.
        /// </summary>
        [XmlAttribute("FullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the message difference for the obsolete attribute.
        /// </summary>
        [XmlAttribute("Message")]
        public string Message { get; set; }
    }
}
