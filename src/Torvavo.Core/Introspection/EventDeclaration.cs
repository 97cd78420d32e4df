/*
 * Describes an event as a function member with a name and a parameter list, which ToString renders
 * as a delegate signature.
 */
using System.Linq;

namespace Torvavo.Core.Introspection {
    public class EventDeclaration : FunctionMember {
        #region Construction
        public EventDeclaration( TypeName typeName ) : base( typeName ) { }
        public EventDeclaration( string name, TypeName typeName, ObsoleteMarker obsolete, TypeName declaringType ) : base( typeName, obsolete, declaringType ) {
            this.Name = name;
            // Only this constructor creates Parameters; the one-argument constructor leaves it
            // unset.
            this.Parameters = new ParameterCollection();
        }
        #endregion
        #region Value equality
        public string Name { get; set; }
        public ParameterCollection Parameters { get; private set; }
        public override string ToString() {
            // Parameters are joined with commas and no spaces, inside parentheses that follow the
            // name and a space.
            return string.Format( "delegate {0} {1} ({2})", TypeName, Name, string.Join( ",", Parameters ) );
        }
        #endregion
    }
}
