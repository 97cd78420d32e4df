/*
 * Wraps a TypeName as a method parameter, taking its text, hash and source rendering from that
 * name.
 */
using System;

namespace Torvavo.Core.Introspection {
	/// <summary>
	/// Represents a parameter of a method.
	/// </summary>
	public class Parameter : ISourceCodeProvider {
    
		public Parameter() {
		}

    public Parameter( TypeName typeName ) {
      TypeName = typeName;
    }

		public TypeName TypeName { get; set; }
		
		public override string ToString() {
			// Only the short name appears, so parameters of equally named types in different
			// namespaces print the same.
			return TypeName.Name;
		}

    public override Int32 GetHashCode() {
      return TypeName.GetHashCode();
    }

    public SourceCode ToCode() {
      return TypeName.ToCode();
    }
  }

}
