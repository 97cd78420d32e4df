/*
 * Describes a field by name and type and gives three views of it: a text form of type then name,
 * an exact match that compares those texts ordinally, and source code built from the type's tokens
 * followed by an identifier tag. Exact matching therefore notices a changed type, while the
 * name-only loose match does not.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Torvavo.Core.Introspection {
    public class FieldDeclaration : DataMember, IExactlyMatch<FieldDeclaration>, ILooselyMatch<FieldDeclaration>, ISourceCodeProvider {
        #region Construction
        public FieldDeclaration( TypeName typeName ) : base( typeName ) { }
        public FieldDeclaration( string name, TypeName typeName, ObsoleteMarker obsolete, TypeName declaringType ) : base( typeName, obsolete, declaringType ) {
            this.Name = name;
        }
        #endregion
        #region Value equality
        public string Name { get; set; }
        /// <summary>
        /// IsProtected does not appear in ToString, so it plays no part in exact matching.
        /// </summary>
        public bool IsProtected { get; set; }
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat( "{0} {1}", TypeName, Name );
            return builder.ToString();
        }
        #endregion
        #region IExactlyMatch<FieldDeclaration> Members

        public bool ExactMatchFor( FieldDeclaration other ) {
            // Two fields with the same type and name match even when their declaring types or
            // obsolete state differ, since neither enters the text; a null other throws.
            return string.Compare( this.ToString(), other.ToString(), StringComparison.Ordinal ) == 0;
        }

        #endregion
        #region ISourceCodeProvider Members

        /// <summary>
        /// Tokens come in declaration order: the type first, then the field name as an identifier.
        /// </summary>
        public SourceCode ToCode() {
            SourceCode result = new SourceCode();
            result.Add( this.TypeName.ToCode() );
            result.Add( new IdentifierTag( this.Name ) );
            return result;
        }

        #endregion
        #region ILooselyMatch<FieldDeclaration> Members

        /// <summary>
        /// Ordinal comparison of the names only, so a field whose type changed still matches its
        /// earlier self.
        /// </summary>
        public bool LooseMatchFor( FieldDeclaration other ) {
            return string.Compare( this.Name, other.Name, StringComparison.Ordinal ) == 0;
        }

        #endregion
    }
}
