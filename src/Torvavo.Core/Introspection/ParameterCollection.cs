namespace Torvavo.Core.Introspection
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Class representing the collection of formal parameters.
    /// </summary>
    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>
        /// Creates an instance of a <see cref="ParameterCollection"/>.
        /// </summary>
        public ParameterCollection()
        {
        }

        /// <summary>
        /// Overload.
        /// </summary>
        /// <param name="formalParameters">List of <see cref="Parameter"/> items to initialize the collection with.</param>
        public ParameterCollection(IList<Parameter> formalParameters)
            : base(formalParameters)
        {
        }
    }
}
