namespace Torvavo.Core.Introspection
{
    using System.Collections.ObjectModel;
    
    /// <summary>
    /// Class representing a collection of <see cref="PropertyDeclaration"/>.
    /// </summary>
    public class PropertyDeclarationCollection : System.Collections.ObjectModel.Collection<PropertyDeclaration>
    {
        /// <summary>
        /// Instance the property declaration collection.
        /// </summary>
        public PropertyDeclarationCollection()
        {
        }         
    }
}
