using System;

namespace Torvavo.Core.Introspection {
  /// <summary>
  /// The namespace part of a type name; the global namespace is the empty name.
  /// </summary>
  public struct Namespace : IEquatable< Namespace >, IComparable< Namespace > {
    public static readonly Namespace GlobalNamespace = new Namespace( string.Empty );
    public static readonly Namespace SystemNamespace = new Namespace( "System" );

    /// <summary>
    /// A null namespace is taken as the global one.
    /// </summary>
    public Namespace( string name ) {
      Name = name ?? string.Empty;
    }

    public string Name { get; private set; }

    /// <summary>
    /// Joins a namespace and a type name into a fully qualified name.
    /// </summary>
    public static FullyQualifiedName operator +( Namespace namespaceName , Name typeName ) {
      return new FullyQualifiedName( namespaceName , typeName );
    }

    public static bool operator ==( Namespace a , Namespace b ) {
      return a.Equals( b );
    }

    public static bool operator !=( Namespace a , Namespace b ) {
      return !a.Equals( b );
    }

    public bool Equals( Namespace other ) {
      return string.Equals( Name ?? string.Empty , other.Name ?? string.Empty , StringComparison.Ordinal );
    }

    public override bool Equals( object obj ) {
      return obj is Namespace && Equals( ( Namespace ) obj );
    }

    public override int GetHashCode() {
      return ( Name ?? string.Empty ).GetHashCode();
    }

    public int CompareTo( Namespace other ) {
      return string.CompareOrdinal( Name ?? string.Empty , other.Name ?? string.Empty );
    }

    public override string ToString() {
      return Name;
    }
  }
}
