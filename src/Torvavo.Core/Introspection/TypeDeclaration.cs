namespace Torvavo.Core.Introspection {
    /// <summary>
    /// What the class, interface and enum declarations share: a name, a kind and an obsolete marker.
    /// </summary>
    public abstract class TypeDeclaration : TypeMember, ITypeDeclaration {
        protected TypeDeclaration( TypeName typeName, ObsoleteMarker obsolete ) : base( typeName, obsolete ) { }

        public abstract TypeTaxonomy Taxonomy { get; }

        /// <summary>
        /// Same name and same kind; members are not compared.
        /// </summary>
        public bool MatchesType( ITypeDeclaration other ) {
            return other != null && this.Taxonomy == other.Taxonomy && this.TypeName == other.TypeName;
        }

        public bool Equals( ITypeDeclaration other ) {
            return MatchesType( other );
        }

        /// <summary>
        /// The kind as a keyword, then the type name, e.g. "class Foo".
        /// </summary>
        public virtual SourceCode ToCode() {
            SourceCode code = new SourceCode();
            code.Add( new KeywordTag( this.Taxonomy.ToString().ToLowerInvariant() ) );
            code.Add( this.TypeName.ToCode() );
            return code;
        }
    }
}
