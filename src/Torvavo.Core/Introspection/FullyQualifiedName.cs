using System;
using System.Collections.Generic;

namespace Torvavo.Core.Introspection {
  /// <summary>
  /// A type name with its namespace. Names compare by namespace first, then by name, both ordinal.
  /// </summary>
  public struct FullyQualifiedName : IEquatable< FullyQualifiedName >, IComparable< FullyQualifiedName > {
    /// <summary>
    /// The C# keywords for the System types that have one.
    /// </summary>
    static readonly Dictionary< string , string > TypeAliases = new Dictionary< string , string > {
      { "Boolean" , "bool" } , { "Byte" , "byte" } , { "SByte" , "sbyte" } , { "Char" , "char" } ,
      { "Decimal" , "decimal" } , { "Double" , "double" } , { "Single" , "float" } , { "Int32" , "int" } ,
      { "UInt32" , "uint" } , { "Int64" , "long" } , { "UInt64" , "ulong" } , { "Int16" , "short" } ,
      { "UInt16" , "ushort" } , { "Object" , "object" } , { "String" , "string" } , { "Void" , "void" }
    };

    public FullyQualifiedName( Namespace namespaceName , Name typeName ) : this() {
      Namespace = namespaceName;
      Name = typeName;
    }

    /// <summary>
    /// Splits at the last dot, e.g. "A.B.Type" gives namespace "A.B" and name "Type".
    /// </summary>
    public FullyQualifiedName( string fullyQualifiedName )
      : this( new Namespace( fullyQualifiedName.NamespaceOf() ) , new Name( fullyQualifiedName.NameWithoutNamespace() ) ) {
    }

    public Namespace Namespace { get; set; }

    public Name Name { get; set; }

    /// <summary>
    /// A System type with a C# keyword comes back under that keyword in the global namespace, e.g.
    /// System.Int32 gives "int"; every other name comes back unchanged.
    /// </summary>
    public static FullyQualifiedName ConvertTypeAlias( FullyQualifiedName name ) {
      string alias;

      if ( name.Namespace == Introspection.Namespace.SystemNamespace && name.Name.Value != null && TypeAliases.TryGetValue( name.Name.Value , out alias ) ) {
        return new FullyQualifiedName( Introspection.Namespace.GlobalNamespace , new Name( alias ) );
      }

      return name;
    }

    public static bool operator ==( FullyQualifiedName a , FullyQualifiedName b ) {
      return a.Equals( b );
    }

    public static bool operator !=( FullyQualifiedName a , FullyQualifiedName b ) {
      return !a.Equals( b );
    }

    public bool Equals( FullyQualifiedName other ) {
      return Namespace == other.Namespace && Name == other.Name;
    }

    public override bool Equals( object obj ) {
      return obj is FullyQualifiedName && Equals( ( FullyQualifiedName ) obj );
    }

    public override int GetHashCode() {
      return Namespace.GetHashCode() ^ Name.GetHashCode();
    }

    public int CompareTo( FullyQualifiedName other ) {
      int result = Namespace.CompareTo( other.Namespace );

      return result != 0 ? result : Name.CompareTo( other.Name );
    }

    /// <summary>
    /// "Namespace.Name", or the bare name in the global namespace.
    /// </summary>
    public override string ToString() {
      return ( Name.Value ?? string.Empty ).FullyQualifyName( Namespace.Name );
    }
  }
}
