/*
 * Describes a product assembly file by path, name, date, size and checksum, and compares instances
 * by content. Name is taken from the path's file name. Only Identifier and Name go to XML, so a
 * deserialized instance has default date, size and checksum. All three equality paths check the
 * same four fields and must stay in step.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Torvavo.Core
{
	[XmlRoot( "Assembly" )]
	public sealed class ProductAssembly : IEquatable< ProductAssembly > {
		private Identifier ident = new Identifier();
		
		public ProductAssembly() {
		}

		/// <summary>
		/// Unknown details default to DateTime.MinValue, zero size and an empty checksum.
		/// </summary>
		public ProductAssembly( string path ) : this( path , DateTime.MinValue , 0L , String.Empty ) {
		}

		public ProductAssembly( string path , DateTime date , long size , string checksum ) {
			Path = path;
			Checksum = checksum;
			
			Date = date;
			// Keeps just the file part, so "bin/Tools.dll" gives a Name of "Tools.dll".
			Name = System.IO.Path.GetFileName( path );
			Size = size;			
		}

		[XmlAttribute( "ID" )]
		public String Identifier {
			get {
				return ident.Value;
			}
			
			set {
				ident = new Identifier( value );
			}
		}

		[XmlAttribute( "Name" )]
		public String Name {
			get;
			set;
		}

		[XmlIgnore]
		public string Path {
			get;
			set;
		}

		[XmlIgnore]
		public DateTime Date {
			get;
			private set;
		}

		[XmlIgnore]
		public long Size {
			get;
			private set;
		}

		[XmlIgnore]
		public string Checksum {
			get;
			private set;
		}
		
		public static bool operator ==( ProductAssembly a , ProductAssembly b ) {
      // If both are null, or both are same instance, return true.
      if ( System.Object.ReferenceEquals( a , b ) ) {
        return true;
      }

      // If one is null, but not both, return false.
      if ( ( ( object ) a == null ) || ( ( object ) b == null ) ) {
        return false;
      }

			// Path and Identifier take no part, so one file at two paths compares equal.
			return ( ( a.Name == b.Name ) && ( a.Size == b.Size ) && ( a.Date == b.Date ) && ( a.Checksum == b.Checksum ) );
		}

    public static bool operator !=( ProductAssembly a , ProductAssembly b ) {
      return !( a == b );
    }

    public override string ToString() {
      return Name;
    }
    
		public override int GetHashCode() {
			// Checksum is one of the compared fields, so equal instances share a hash; a null
			// checksum hashes to zero.
			return Checksum == null ? 0 : Checksum.GetHashCode();
		}
		
    public override bool Equals( object obj ) {
			if ( obj == null ) {
        return false;
      }
			
			var assembly = obj as ProductAssembly;

      if ( ( object ) assembly == null ) {
        return false;
      }

      return ( ( Name == assembly.Name ) && ( Size == assembly.Size ) && ( Date == assembly.Date ) && ( Checksum == assembly.Checksum ) );
		}

    public bool Equals( ProductAssembly other ) {
			if ( ( object ) other == null ) {
        return false;
      }
			
			return ( ( Name == other.Name ) && ( Size == other.Size ) && ( Date == other.Date ) && ( Checksum == other.Checksum ) );
		}
	}
}
