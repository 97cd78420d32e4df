namespace Torvavo.Core
{
    using Torvavo.Core.Introspection;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Xml.Serialization;
	using System.Xml.XPath;

    /// <summary>
    /// Describes the reason for change, which applies at
    /// the three levels of detection (Construct, Member and Constant)
    /// </summary>
    public enum TypeChangeReason
    {
        /// <summary>
        /// Has not been classified.
        /// </summary>
        Unknown,
        /// <summary>
        /// Indicates that somebody has changed a type classification,
        /// from class to interface or from class to enum, or vice-versa.
        /// </summary>
        TypeTaxonomy,
        /// <summary>
        /// A type has changed from being virtual (can be overridden) to
        /// type sealed (cannot be overridden).
        /// </summary>
        TypeSealed,
        /// <summary>
        /// A type has changed from being sealed (cannot be overridden) to
        /// abstract, that indicates that the type is now parent type, but
        /// cannot be directly created.
        /// </summary>
        TypeAbstract,
        /// <summary>
        /// Indicates a type has a new inheritance relationship.
        /// </summary>
        TypeInheritance,
        /// <summary>
        /// A type has lost involvement in an implementation contract.
        /// </summary>
        TypeInterfaceRemoved,
        /// <summary>
        /// A type has additional involvement in an implementation contract.
        /// </summary>
        TypeInterfaceAdded,
        /// <summary>
        /// A constant has been marked as obsolete.
        /// </summary>
        ConstantObsolete,
        /// <summary>
        /// A constant has been removed.
        /// </summary>
        ConstantRemoved,
        /// <summary>
        /// A constant's value has been changed.
        /// </summary>
        ConstantChanged,
        /// <summary>
        /// A constant has been declared that was never there before.
        /// </summary>
        ConstantAdded,
        /// <summary>
        /// Like the constants above, each member kind has an obsolete, removed, changed and added
        /// reason.
        /// </summary>
        FieldObsolete,
        FieldRemoved,
        FieldChanged,
        FieldAdded,
        ConstructorObsolete,
        ConstructorRemoved,
        ConstructorChanged,
        ConstructorAdded,
        EventObsolete,
        EventRemoved,
        EventChanged,
        EventAdded,
        PropertyObsolete,
        PropertyRemoved,
        PropertyChanged,
        PropertyAdded,
        IndexerObsolete,
        IndexerRemoved,
        IndexerChanged,
        IndexerAdded,
        MethodObsolete,
        MethodRemoved,
        MethodChanged,
        MethodAdded,
        /// <summary>
        /// Enum values carry only removed, added and changed reasons; obsolete applies to the enum
        /// as a whole.
        /// </summary>
        EnumObsolete,
        ValueRemoved,
        ValueAdded,
        ValueChanged
    }
}
