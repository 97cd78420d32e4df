namespace Torvavo.Core.Introspection
{
    using System;

    /// <summary>
    /// Representation of a public, non-field, non-property declaration of a type.
    /// </summary>
    /// <remarks>
    /// The signature of a method declaration consists of a name and the method's parameter types. 
    /// </remarks>
    public class MethodDeclaration : FunctionMember, IExactlyMatch<MethodDeclaration>, ISourceCodeProvider
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MethodDeclaration"/> class.
        /// </summary>
        /// <param name="typeName"><see cref="TypeName"/> of the method. This represents the return type of the method.</param>
        public MethodDeclaration(TypeName typeName)
            : base(typeName)
        {
            // The signature starts empty so ToString and ToCode can format it without a null
            // check; callers fill in parameters afterwards.
            Signature = new Signature();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MethodDeclaration"/> class.
        /// </summary>
        /// <param name="name">Name of the method.</param>
        /// <param name="typeName"><see cref="TypeName"/> of the method. This represents the return type of the method.</param>
        /// <param name="obsolete">Obsolete status of the method.</param>
        /// <param name="declaringType">The name of the type declaring the method.</param>
        public MethodDeclaration(string name, TypeName typeName, ObsoleteMarker obsolete, TypeName declaringType)
            : base(typeName, obsolete, declaringType)
        {
            Name = name;
            // As in the other constructor, a non-null empty signature is the starting state for
            // every declaration.
            Signature = new Signature();
        }

        /// <summary>
        /// Gets or sets the name of the method.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the signature of the method.
        /// </summary>
        public Signature Signature { get; set; }

        /// <summary>
        /// Gets or sets whether the method is an abstract method.
        /// </summary>
        public bool IsAbstract { get; set; }

        /// <summary>
        /// Return a string representation of the current <see cref="MethodDeclaration"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> representing the method declaration.</returns>
        public override string ToString()
        {
            // The format yields, for example, "abstract int Count(...)" with the signature text
            // inside the brackets. ExactMatchFor compares this string, so any change here changes
            // what counts as an exact match.
            return string.Format("{0}{1} {2}({3})", IsAbstract ? "abstract " : string.Empty, TypeName, Name, Signature);
        }

        /// <summary>
        /// Compares the current <see cref="MethodDeclaration"/> with another <see cref="MethodDeclaration"/> to see if 
        /// their signatures are exactly the same.
        /// </summary>
        /// <param name="other">Another instance of <see cref="MethodDeclaration"/> to compare with.</param>
        /// <returns>Returns true if the two declarations have the same signature, false otherwise.</returns>
        /// <remarks>
        /// The comparison is performed on the string representation of each declaration, i.e. the
        /// return type, the method's name and its parameter types.
        /// </remarks>
        public bool ExactMatchFor(MethodDeclaration other)
        {
            // Ordinal comparison makes the match case-sensitive. Two declarations with identical
            // text but different declaring types or obsolete markers still match, because neither
            // appears in ToString. A null other throws.
            return string.Compare(this.ToString(), other.ToString(), StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// Returns a form of source code implementing this method.
        /// </summary>
        /// <returns>A instance of <see cref="SourceCode"/> representing the source code implementation.</returns>
        public SourceCode ToCode()
        {
            SourceCode code = new SourceCode();

            // The tag order mirrors the string from ToString: optional keyword, return type, name,
            // then the bracketed parameter list.
            if (IsAbstract)
            {
                code.Add(new KeywordTag("abstract"));
            }

            code.Add(TypeName.ToCode());
            code.Add(new IdentifierTag(Name));
            code.Add(new PunctuationTag("("));
            code.Add(Signature.ToCode());
            code.Add(new PunctuationTag(")"));

            return code;
        }
    }
}
