/*
 * Records the API changes found for one type between two versions, files them by change reason,
 * and writes the result as XML. Callers report changes through the IdentifiedChange overloads,
 * which all funnel into the one taking an IDiscoveredTypeChange; that overload appends to the
 * per-reason lists in the changes dictionary and sets HasChanged. At serialization time each array
 * property reads one or more reasons back through AllChangesFor, copies them into a new typed
 * list, and returns null when nothing was recorded, so empty categories produce no element. SaveTo
 * and ToXml run XmlSerializer over the whole object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Torvavo.Core {
  /// <summary>
  /// The descriptive values (names, identifiers, versions, product stamp) are plain settable
  /// strings filled in by whoever creates the instance, such as TypeDifferenceFactory. The change
  /// lists are private and are exposed only as computed arrays that are rebuilt on every read.
  /// </summary>
  [Serializable]
  public class TypeDifference : ITypeDifference, IFlattenToXml
  {
    /// <summary>
    /// Holds the current ID. The Identifier property setter replaces this object instead of
    /// changing it, so the ID always comes from the last Identifier built, starting from a
    /// default-constructed one.
    /// </summary>
    Identifier ident = new Identifier();
    /// <summary>
    /// Maps each reason to its changes in the order they were reported. A reason gets a key only
    /// when its first change arrives, so ContainsKey also answers whether anything was recorded for
    /// it. Duplicates are not filtered: reporting the same change twice stores it twice, and it
    /// appears twice in the XML.
    /// </summary>
    Dictionary<TypeChangeReason, List<IDiscoveredTypeChange>> changes =
      new Dictionary<TypeChangeReason, List<IDiscoveredTypeChange>>();


    #region XML PROperties

    /// <summary>
    /// Each of these string properties is written as an XML attribute on the root element. A null
    /// value is left out of the output rather than written as an empty attribute.
    /// </summary>
    [XmlAttribute( "SummaryID" )]
    public string SummaryIdentifier {
      get;
      set;
    }
    
    [XmlAttribute( "SummaryName" )]
    public string SummaryName {
      get;
      set;
    }

    [XmlAttribute( "AssemblyID" )]
    public string AssemblyIdentifier {
      get;
      set;
    }
    
    [XmlAttribute( "AssemblyName" )]
    public string AssemblyName {
      get;
      set;
    }

    /// <summary>
    /// Serialized as the ID attribute through the wrapped Identifier. Assigning it, whether from
    /// code or from XML, builds a new Identifier from the string.
    /// </summary>
    [XmlAttribute( "ID" )]
    public string Identifier {
      get { return ident.Value;  }
      set { ident = new Identifier( value );  }
    }

    [XmlAttribute( "Name" )]
    public string Name {
      get;
      set;
    }

    [XmlAttribute( "NamespaceName" )]
    public string NamespaceName {
      get;
      set;
    }

    /// <summary>
    /// From and To hold the two version strings being compared. Nothing in this class checks or
    /// orders them.
    /// </summary>
    [XmlAttribute( "From" )]
    public string FromVersion {
      get;
      set;
    }

    [XmlAttribute( "To" )]
    public string ToVersion {
      get;
      set;
    }

    /// <summary>
    /// ProductName, ProductLink and ProductVersion are copied from ApplicationVersionStamp by
    /// TypeDifferenceFactory. They describe the product, not the type being compared.
    /// </summary>
    [XmlAttribute( "ProductName" )]
    public string ProductName {
      get;
      set;
    }


    [XmlAttribute( "ProductLink" )]
    public string ProductLink {
      get;
      set;
    }


    [XmlAttribute( "ProductVersion" )]
    public string ProductVersion {
      get;
      set;
    }


    /// <summary>
    /// It has no XML attribute marking, so it is written as a child element that holds the
    /// serialized SourceCode.
    /// </summary>
    public SourceCode SourceDefinition
    {
      get;
      set;
    }

    /// <summary>
    /// True, if at any point IdentifiedChange is used to add an element
    /// </summary>
    [XmlIgnore() ]
    public bool HasChanged
    {
      // The private setter makes this one-way. Only IdentifiedChange sets it, always to true, and
      // nothing resets it. Because it is marked XmlIgnore, it never appears in the written XML.
      get; private set;
    }



    #endregion

    #region Methods


    /// <summary>
    /// Creates the file or overwrites an existing one. If serialization throws, the using block
    /// still closes the writer, and the file keeps whatever was written up to that point.
    /// </summary>
    public void SaveTo( string fileName )
    {
      using ( StreamWriter writer = new StreamWriter( fileName ) )
      {
        SaveTo( writer );
      }
    }

    public void SaveTo( TextWriter writer )
    {
      // A new serializer is built on every call. Serializing reads every array property getter, so
      // a cast failure inside any getter surfaces as an exception from Serialize.
      XmlSerializer serializer = new XmlSerializer( typeof( TypeDifference ) );
      serializer.Serialize( writer, this );
    }




    /// <summary>
    /// StringWriter reports UTF-16, so the XML declaration at the start of the returned string
    /// names utf-16 as its encoding, whatever encoding the caller later uses for the text.
    /// </summary>
    public string ToXml()
    {
      using ( StringWriter writer = new StringWriter() )
      {
        SaveTo( writer );
        return writer.ToString();
      }
    }


    /// <summary>
    /// Returns an empty list for an unseen reason, so callers can always enumerate. For a seen
    /// reason it hands back the stored list itself. Every caller copies it before returning.
    /// </summary>
    private IList<IDiscoveredTypeChange > AllChangesFor( TypeChangeReason reason )
    {

      // The fresh empty list is not stored, so asking about a reason never adds a key to changes
      // and never affects later ContainsKey checks in IdentifiedChange.
      if ( ! changes.ContainsKey( reason ) )
      {
        return new List<IDiscoveredTypeChange>();
      }

      return changes[ reason ];

    }


    /// <summary>
    /// Records a single-source change with an empty message rather than a null one.
    /// </summary>
    public void IdentifiedChange( TypeChangeReason reason, ISourceCodeProvider sourceCode )
    {
      IdentifiedChange( reason, sourceCode, String.Empty );

    }

    /// <summary>
    /// Every single-source overload ends here and builds a UnaryTypeChange, so a reason reported
    /// this way can only be read back by an array declared with UnaryTypeChange items.
    /// </summary>
    public void IdentifiedChange( TypeChangeReason reason, ISourceCodeProvider sourceCode,
      string message )
    {
      this.IdentifiedChange( new UnaryTypeChange( reason, sourceCode, message ) );

    }

    /// <summary>
    /// Only the provider's message text is kept. A null provider throws before anything is
    /// recorded, and HasChanged stays as it was.
    /// </summary>
    public void IdentifiedChange( TypeChangeReason reason, ISourceCodeProvider sourceCode,
      IMessageProvider message )
    {

      this.IdentifiedChange( reason, sourceCode, message.Message );

    }

    /// <summary>
    /// Pairs the earlier and the current source in one BinaryTypeChange. This is the only path,
    /// apart from passing a ready-made change, that yields the paired shape the Changed arrays
    /// read.
    /// </summary>
    public void IdentifiedChange( TypeChangeReason reason, ISourceCodeProvider was, ISourceCodeProvider isNow,
      string message )
    {

      this.IdentifiedChange( new BinaryTypeChange( reason, was, isNow, message ) );

    }

    /// <summary>
    /// Same as the string overload once Message has been read from the provider, which must not be
    /// null.
    /// </summary>
    public void IdentifiedChange( TypeChangeReason reason, ISourceCodeProvider was, ISourceCodeProvider isNow,
      IMessageProvider message )
    {
      this.IdentifiedChange( reason, was, isNow, message.Message );
    }

    /// <summary>
    /// The single recording step. A null change throws on change.Reason before anything is stored,
    /// and HasChanged is set only after the add has succeeded.
    /// </summary>
    public void IdentifiedChange( IDiscoveredTypeChange change )
    {

      // The first change for a reason creates its list and later ones append to it, so the order
      // within a reason always matches the reporting order.
      if ( ! changes.ContainsKey( change.Reason ) )
      {
        List<IDiscoveredTypeChange> newChanges = new List<IDiscoveredTypeChange>();
        newChanges.Add( change );
        changes.Add( change.Reason, newChanges );
      }
      else
      {
        changes[ change.Reason ].Add( change );
      }
      HasChanged = true;
    }


    #region Type Taxonomy

    /// <summary>
    /// Merges five reasons into one array, in this fixed order: TypeTaxonomy, TypeSealed,
    /// TypeInterfaceRemoved, TypeInterfaceAdded, TypeAbstract. Each reason keeps its own reporting
    /// order. For example, if an abstract change is reported first and a sealed change second, the
    /// sealed entry still comes out first, because reason order wins over reporting order.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "TypeTaxonomy", IsNullable = false )]
    public List<UnaryTypeChange> TypeTaxonomy
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>();

        // Cast is lazy, so a stored change that is not a UnaryTypeChange throws here, while
        // AddRange enumerates it inside the getter.
        accumulated.AddRange(
          AllChangesFor( TypeChangeReason.TypeTaxonomy ).Cast<UnaryTypeChange>() );
        accumulated.AddRange(
          AllChangesFor( TypeChangeReason.TypeSealed ).Cast<UnaryTypeChange>() );
        accumulated.AddRange(
          AllChangesFor( TypeChangeReason.TypeInterfaceRemoved ).Cast<UnaryTypeChange>() );
        accumulated.AddRange(
          AllChangesFor( TypeChangeReason.TypeInterfaceAdded ).Cast<UnaryTypeChange>() );
        accumulated.AddRange(
          AllChangesFor( TypeChangeReason.TypeAbstract ).Cast<UnaryTypeChange>() );

        // With IsNullable = false, returning null instead of an empty list makes XmlSerializer
        // leave out the TypeTaxonomy element entirely, not write an empty one.
        if ( ! accumulated.Any() ) return null;

        return accumulated;

      }
    }

    /// <summary>
    /// Reads only TypeInheritance changes, each of which must carry an earlier and a current source
    /// as a BinaryTypeChange.
    /// </summary>
    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "InheritanceChanged", IsNullable = false )]
    public List<BinaryTypeChange> InheritanceChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.TypeInheritance ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }

    }
    #endregion

    #region Constant changes


    /// <summary>
    /// From here on, each array maps to exactly one reason, unlike TypeTaxonomy. The element name
    /// is the plural form of the reason, for example ConstantsObsolete for ConstantObsolete.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ConstantsObsolete", IsNullable = false )]
    public List<UnaryTypeChange> ConstantsObsolete
    {
      get
      {

        // With two ConstantObsolete changes recorded, this yields a two-item list, and the XML
        // gets a ConstantsObsolete element with two UnaryTypeChange children. With none recorded,
        // the getter returns null and no element appears.
        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstantObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }



    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ConstantsRemoved", IsNullable = false )]
    public List<UnaryTypeChange> ConstantsRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstantRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    /// <summary>
    /// Each "Changed" array except ValuesChanged expects BinaryTypeChange entries and each other
    /// array expects UnaryTypeChange. A change stored under a reason with the wrong shape fails the
    /// cast when the XML is written.
    /// </summary>
    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "ConstantsChanged", IsNullable = false )]
    public List<BinaryTypeChange> ConstantsChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstantChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ConstantsAdded", IsNullable = false )]
    public List<UnaryTypeChange> ConstantsAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstantAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Field changes

    /// <summary>
    /// Field arrays use the same four-way split as constants: obsolete, removed and added entries
    /// have a single source, and changed entries are pairs.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "FieldsObsolete", IsNullable = false )]
    public List<UnaryTypeChange> FieldsObsolete
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.FieldObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "FieldsRemoved", IsNullable = false )]
    public List<UnaryTypeChange> FieldsRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.FieldRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    /// <summary>
    /// FieldChanged entries must be reported through an overload that takes both was and isNow, or
    /// as a ready-made BinaryTypeChange.
    /// </summary>
    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "FieldsChanged", IsNullable = false )]
    public List<BinaryTypeChange> FieldsChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.FieldChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "FieldsAdded", IsNullable = false )]
    public List<UnaryTypeChange> FieldsAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.FieldAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Constructor changes

    /// <summary>
    /// Constructor arrays mirror the field arrays, and each one is bound to its own Constructor
    /// reason, so constructor changes never mix with method changes.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ConstructorsObsolete", IsNullable = false )]
    public List<UnaryTypeChange> ConstructorsObsolete
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstructorObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ConstructorsRemoved", IsNullable = false )]
    public List<UnaryTypeChange> ConstructorsRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstructorRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    /// <summary>
    /// Reads ConstructorChanged only. A constructor reported under MethodChanged lands in
    /// MethodsChanged instead.
    /// </summary>
    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "ConstructorsChanged", IsNullable = false )]
    public List<BinaryTypeChange> ConstructorsChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstructorChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ConstructorsAdded", IsNullable = false )]
    public List<UnaryTypeChange> ConstructorsAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ConstructorAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Event changes

    /// <summary>
    /// Event arrays follow the same pattern: one reason per array, and an array that is empty is
    /// left out of the XML.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "EventsObsolete", IsNullable = false )]
    public List<UnaryTypeChange> EventsObsolete
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.EventObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "EventsRemoved", IsNullable = false )]
    public List<UnaryTypeChange> EventsRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.EventRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "EventsChanged", IsNullable = false )]
    public List<BinaryTypeChange> EventsChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.EventChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "EventsAdded", IsNullable = false )]
    public List<UnaryTypeChange> EventsAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.EventAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Property changes

    /// <summary>
    /// Property arrays read the Property reasons only. Indexers have their own reasons and arrays
    /// further down.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "PropertiesObsolete", IsNullable = false )]
    public List<UnaryTypeChange> PropertiesObsolete
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.PropertyObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "PropertiesRemoved", IsNullable = false )]
    public List<UnaryTypeChange> PropertiesRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.PropertyRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "PropertiesChanged", IsNullable = false )]
    public List<BinaryTypeChange> PropertiesChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.PropertyChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "PropertiesAdded", IsNullable = false )]
    public List<UnaryTypeChange> PropertiesAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.PropertyAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Indexer Changes

    /// <summary>
    /// Indexer changes are kept under their own reasons, separate from property changes, so they
    /// land in separate arrays even though both are reported the same way.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "IndexersObsolete", IsNullable = false )]
    public List<UnaryTypeChange> IndexersObsolete
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.IndexerObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "IndexersRemoved", IsNullable = false )]
    public List<UnaryTypeChange> IndexersRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.IndexerRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "IndexersChanged", IsNullable = false )]
    public List<BinaryTypeChange> IndexersChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.IndexerChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "IndexersAdded", IsNullable = false )]
    public List<UnaryTypeChange> IndexersAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.IndexerAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Method changes

    /// <summary>
    /// Method arrays close the member categories with the same obsolete, removed, changed and added
    /// split.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "MethodsObsolete", IsNullable = false )]
    public List<UnaryTypeChange> MethodsObsolete
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.MethodObsolete ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "MethodsRemoved", IsNullable = false )]
    public List<UnaryTypeChange> MethodsRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.MethodRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    /// <summary>
    /// Reads MethodChanged only. Each entry is written as a BinaryTypeChange element inside
    /// MethodsChanged.
    /// </summary>
    [XmlArrayItem( typeof( BinaryTypeChange ) )]
    [XmlArray( "MethodsChanged", IsNullable = false )]
    public List<BinaryTypeChange> MethodsChanged
    {
      get
      {

        List<BinaryTypeChange> accumulated = new List<BinaryTypeChange>(
          AllChangesFor( TypeChangeReason.MethodChanged ).Cast<BinaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "MethodsAdded", IsNullable = false )]
    public List<UnaryTypeChange> MethodsAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.MethodAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    #endregion

    #region Value changes


    /// <summary>
    /// Removed, added and changed values are reported. This region has no obsolete array.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ValuesRemoved", IsNullable = false )]
    public List<UnaryTypeChange> ValuesRemoved
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ValueRemoved ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ValuesAdded", IsNullable = false )]
    public List<UnaryTypeChange> ValuesAdded
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ValueAdded ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }


    /// <summary>
    /// ValueChanged is reported with a single source, through the overloads that build a
    /// UnaryTypeChange, and is read back here with the same item type as ValuesRemoved and
    /// ValuesAdded.
    /// </summary>
    [XmlArrayItem( typeof( UnaryTypeChange ) )]
    [XmlArray( "ValuesChanged", IsNullable = false )]
    public List<UnaryTypeChange> ValuesChanged
    {
      get
      {

        List<UnaryTypeChange> accumulated = new List<UnaryTypeChange>(
          AllChangesFor( TypeChangeReason.ValueChanged ).Cast<UnaryTypeChange>() );

        if ( !accumulated.Any() ) return null;

        return accumulated;
      }
    }

    
    #endregion

    #endregion
  }


}
