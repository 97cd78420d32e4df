/*
 * Holds a method's ordered parameter list and compares and renders signatures by parameter types
 * alone. ExactMatchFor builds on ToString, so the method name never affects matching. ToCode emits
 * the same list as source tags.
 */
using System;
using System.Collections.Generic;

namespace Torvavo.Core.Introspection {
  
  public class Signature : IExactlyMatch<Signature>,ISourceCodeProvider {
    public Signature() {
			FormalParameters = new ParameterCollection();
    }

    public Signature( string methodName ) : this() {
      Name = methodName;      
    }

    /// <summary>
    /// Copies the given list into a new ParameterCollection instead of using the parameterless
    /// constructor's empty one.
    /// </summary>
    public Signature( string methodName , IList<Parameter> formalParameters ) {
      Name = methodName;

			FormalParameters = new ParameterCollection( formalParameters );
    }

		public Int32 ParameterCount {
			get {
				return FormalParameters.Count;
			}
		}

		private string Name { get; set; }

		private ParameterCollection FormalParameters { get; set; }

		public void Add( Parameter formalParameter ) {
			FormalParameters.Add( formalParameter );
		}
  
    /// <summary>
    /// The parameter types in order, e.g. "Int32,String"; the method's name is not part of it.
    /// </summary>
    public override string ToString() {
      return String.Join( ",", FormalParameters );
    }

    public bool ExactMatchFor( Signature other ) {
      // Compares the joined short type names ordinally, so (Int32,String) matches another
      // (Int32,String) whatever either method is called, but not (String,Int32).
      var comparison = string.Compare(this.ToString(), other.ToString(), StringComparison.Ordinal);

      return ( comparison == 0 );
    }

    public SourceCode ToCode() {
      var src = new SourceCode();

      for ( int i = 0; i < FormalParameters.Count; i++ ) {
        var p = FormalParameters[ i ];

        src.Add( p.ToCode() );

        // Adds a comma after every parameter but the last; an empty signature yields empty source.
        if ( i < ( FormalParameters.Count - 1 ) ) {
          src.Add( new PunctuationTag( "," ) );          
        }
      }

      return src;
    }
  }

}
