namespace Torvavo.Core.Introspection
{
    using System;

    /// <summary>
    /// Class representing a property of a type.
    /// </summary>    
    public class PropertyDeclaration : FunctionMember, IExactlyMatch<PropertyDeclaration>, ILooselyMatch<PropertyDeclaration>, ISourceCodeProvider
    {
        /// <summary>
        /// Creates a new instance of a <see cref="PropertyDeclaration"/>.
        /// </summary>
        /// <param name="typeName"></param>
        public PropertyDeclaration(TypeName typeName)
            : base(typeName)
        {
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PropertyDeclaration"/>.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="typeName"></param>
        /// <param name="obsolete"></param>
        /// <param name="declaringType"></param>
        public PropertyDeclaration(string name, TypeName typeName, ObsoleteMarker obsolete, TypeName declaringType)
            : base(typeName, obsolete, declaringType)
        {
            // Unlike MethodDeclaration, no signature is created here, because properties are
            // matched by name alone.
            Name = name;
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets whether the property has a public getter.
        /// </summary>
        public bool HasPublicGetter { get; set; }

        /// <summary>
        /// Gets or sets whether the property has a public setter.
        /// </summary>
        public bool HasPublicSetter { get; set; }

        /// <summary>
        /// Return the string representation of the current property.
        /// </summary>
        /// <returns>Returns the string representation of the <see cref="PropertyDeclaration"/> class.</returns>
        public override string ToString()
        {
            // Every property renders as an empty string, so anything that compares or displays
            // properties must use Name or ToCode rather than this.
            return string.Empty;
        }

        /// <summary>
        /// Determines if the current <see cref="PropertyDeclaration"/> exactly matches another 
        /// <see cref="PropertyDeclaration"/>.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>Returns true if the two properties exactly match, otherwise false.</returns>
        public bool ExactMatchFor(PropertyDeclaration other)
        {
            // Exact and loose matching are the same for properties. Type, accessors and obsolete
            // state are never compared, only the name.
            return LooseMatchFor(other);
        }

        /// <summary>
        /// Returns a form of source code implementing this property.
        /// </summary>
        /// <returns>A instance of <see cref="SourceCode"/> representing the source code implementation.</returns>
        public SourceCode ToCode()
        {
            SourceCode code = new SourceCode();

            code.Add(TypeName.ToCode());
            code.Add(new IdentifierTag(Name));

            // The braces are emitted only when at least one public accessor exists. A property
            // with neither shows just its type and name.
            if (HasPublicGetter || HasPublicSetter)
            {
                code.Add(new PunctuationTag("{"));

                if (HasPublicGetter)
                {
                    code.Add(new KeywordTag("get;"));
                }

                if (HasPublicSetter)
                {
                    code.Add(new KeywordTag("set;"));
                }

                code.Add(new PunctuationTag("}"));
            }

            return code;
        }

        /// <summary>
        /// Determines if the current <see cref="PropertyDeclaration"/> loosely matches another 
        /// <see cref="PropertyDeclaration"/>.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>Returns true if the two properties loosely match, otherwise false.</returns>
        public bool LooseMatchFor(PropertyDeclaration other)
        {
            // This is an ordinal, case-sensitive name comparison. A null other throws.
            return string.Compare(Name, other.Name, StringComparison.Ordinal) == 0;
        }
    }
}
