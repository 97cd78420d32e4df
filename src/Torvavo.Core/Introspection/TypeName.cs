/*
 * Stores a namespace-qualified type name and exposes it for XML serialization as a short name,
 * namespace and escaped full name. Equality, hashing and ordering all delegate to the single
 * FullyQualifiedName field, so two instances agree whenever their full names do. ToCode renders
 * only the short name, swapping System types through FullyQualifiedName.ConvertTypeAlias. The Name
 * and Namespace setters change one part of the stored name; SafeFullName replaces it whole.
 */
using System;
using System.Xml.Serialization;

namespace Torvavo.Core.Introspection {
  public class TypeName : IComparable< TypeName >,ISourceCodeProvider {
    /// <summary>
    /// The one piece of state; every property, comparison and rendering reads or writes it.
    /// </summary>
    FullyQualifiedName _name;

    public TypeName() {

    }

    public TypeName( Namespace namespaceName , Name typeName ) {
      FullName = namespaceName + typeName;
    }

    public TypeName( FullyQualifiedName fullyQualifiedName ) {
      FullName = fullyQualifiedName;
    }

    [XmlAttribute( "Name" )]
    public string Name {
			get {
        return _name.Name.ToString();
      }
      set {
        // Replaces only the short part, leaving the namespace as it was.
        _name.Name = new Name( value );
      }
    }

    [XmlIgnore]
    public String SafeName {
      get {
        return  _name.Name.Value.HtmlSafeTypeName();
      }
    }
    
    [XmlAttribute( "Namespace" )]
    public string Namespace {
      get {
        return _name.Namespace.Name;
      }
      set {
        _name.Namespace = new Namespace( value );
      }
    }

    [XmlIgnore]
    public FullyQualifiedName FullName {
      get {
        return _name;
      }
      set {
        _name = value;
      }
    }

    /// <summary>
    /// Setting this replaces the whole name, whereas the Name and Namespace setters change only
    /// their own part. The setter turns the escaped brackets back into angle brackets.
    /// </summary>
    [XmlAttribute( "FullName" )]
    public string SafeFullName {
      get {
        return FullName.ToString().HtmlSafeTypeName();
      }
      set {
        // Only "&lt;" and "&gt;" are turned back; any other escape stays in the text.
        FullName = new FullyQualifiedName( value.Replace( "&lt;", "<" ).Replace( "&gt;", ">" ) );
      }
    }

    public bool InGlobalNamespace {
      get {
        return ( _name.Namespace == Torvavo.Core.Introspection.Namespace.GlobalNamespace );
      }
    }

    public bool InSystemNamespace {
      get {
        return _name.Namespace == Torvavo.Core.Introspection.Namespace.SystemNamespace;
      }
    }


    public static bool operator ==( TypeName a , TypeName b ) {
      if ( ReferenceEquals( a , b ) ) {
        return true;
      }

      // Reaching this means exactly one side is null, since both-null was caught by
      // ReferenceEquals.
      if ( ( ( object ) a == null ) || ( ( object ) b == null ) ) {
        return false;
      }

      return ( a._name == b._name );
    }

    public static bool operator !=( TypeName a , TypeName b ) {
      return !( a == b );
    }

    public override bool Equals(object obj) {
      if ( obj == null ) {
        return false;
      }

      var typeName = obj as TypeName;

      if ( ( object ) typeName == null ) {
        return false;
      }

      return ( this._name == typeName._name );
    }

    public bool InSameNamespaceAs( TypeName other )
    {
      // Uses the namespace's CompareTo rather than ==, so equal means ordering-equal.
      return _name.Namespace.CompareTo( other._name.Namespace ) == 0;
    }

    public override string ToString() {
      return _name.ToString();
    }
		
		public override int GetHashCode() {
			// Hashes the same field that equality compares, keeping equal names in one hash
			// bucket.
			return FullName.GetHashCode();
		}

    public int CompareTo( TypeName other ) {
      // This goes through the overloaded ==, which handles null; a null other counts as smaller,
      // so nulls sort first.
      if ( other == null ) {
        return 1;
      }

      return _name.CompareTo( other._name );
    }

    public SourceCode ToCode() {
      var src = new SourceCode();

      // System types are written as whatever ConvertTypeAlias returns; all others drop their
      // namespace and show only the short name.
      if ( _name.Namespace == Torvavo.Core.Introspection.Namespace.SystemNamespace ) {
        var alias = FullyQualifiedName.ConvertTypeAlias( _name );

        src.Add( new TypeNameTag( alias.Name.Value ) );
      } else {
        src.Add( new TypeNameTag( Name ) );        
      }

      return src;
    }

  }
}
