/*
 * Wraps a type name in a value type that compares ordinally, so "list" and "List" are different
 * names.
 */
using System;

namespace Torvavo.Core.Introspection {
  /// <summary>
  /// The name of a type without its namespace, e.g. "List&lt;T&gt;".
  /// </summary>
  public struct Name : IEquatable< Name >, IComparable< Name > {
    public Name( string value ) {
      Value = value;
    }

    public string Value { get; private set; }

    public static bool operator ==( Name a , Name b ) {
      return a.Equals( b );
    }

    public static bool operator !=( Name a , Name b ) {
      return !a.Equals( b );
    }

    public bool Equals( Name other ) {
      return string.Equals( Value , other.Value , StringComparison.Ordinal );
    }

    public override bool Equals( object obj ) {
      return obj is Name && Equals( ( Name ) obj );
    }

    /// <summary>
    /// A default Name holds a null Value; equality and comparison accept it, and it hashes to 0.
    /// </summary>
    public override int GetHashCode() {
      return Value == null ? 0 : Value.GetHashCode();
    }

    public int CompareTo( Name other ) {
      return string.CompareOrdinal( Value , other.Value );
    }

    /// <summary>
    /// Returns null for a default Name.
    /// </summary>
    public override string ToString() {
      return Value;
    }
  }
}
