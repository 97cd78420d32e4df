using System;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that compares the first type to the second
    /// evaluating if the kind of type has changed
    /// </summary>
    /// <remarks>
    /// Used to determine if a type was changed from a class to an interface
    /// </remarks>
    public class CheckKindOfTypeChanged : IValidateTypeRule
    {
        #region IValidateTypeRule Members

        public void Validate( ITypeDeclaration first, ClassDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project )
        {
            Validate( first, second, typeDifference );
        }

        public void Validate( ITypeDeclaration first, InterfaceDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project )
        {
            Validate( first, second, typeDifference );
        }

        public void Validate( ITypeDeclaration first, EnumTypeDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project )
        {
            Validate( first, second, typeDifference );
        }

        /// <summary>
        /// Method that this rule implements
        /// </summary>
        /// <param name="first">first class</param>
        /// <param name="second">second class</param>
        /// <param name="typeDifference">API to report type differences</param>
        public void Validate( ITypeDeclaration first, 
                              ITypeDeclaration second,
                              ITypeDifference typeDifference )
        {
            // Whether the kind of type matches is decided entirely by MatchesType, for example a
            // class against an interface.
            if( !first.MatchesType( second ) )
            {
                // For a type Foo this gives "Foo has changed type".
                string reason = String.Format( "{0} has changed type",
                    first.TypeName.Name );
                typeDifference.IdentifiedChange( TypeChangeReason.TypeTaxonomy, second.TypeName, reason );
            }
        }

        #endregion
    }
}
