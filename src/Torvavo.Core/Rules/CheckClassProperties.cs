using System.Collections.ObjectModel;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that compares the first class to the second class,
    /// specifically comparing the Properties of each class
    /// </summary>
    public class CheckClassProperties : IValidateClassRule
    {
        #region IValidateClassRule Members

        /// <summary>
        /// Method that this rule implements
        /// </summary>
        /// <param name="first">first class</param>
        /// <param name="second">second class</param>
        /// <param name="typeDifference">API to report type differences</param>
        public void Validate( ClassDeclaration first, 
                              ClassDeclaration second,
                              ITypeDifference typeDifference )
        {
            // Skips matching when neither class has properties, since there is nothing to compare.
            if( (first.Properties.Count == 0) && (second.Properties.Count == 0) )
                return;

            // Obsolete properties are looked up in the first class's property list.
            Collection<MemberObsoleteChange> obsoleteItems = 
                TypeMemberMatcher.FindObsoleteMembers<PropertyDeclaration>( 
                    first.Properties );

            foreach( MemberObsoleteChange item in obsoleteItems ) 
            {
                typeDifference.PropertyObsolete( item );
            }

            // Removed properties come from comparing the two lists; the second class's properties
            // are passed first, so swapping the arguments would change what is reported.
            Collection<MemberRemovedChange> removedItems = 
                TypeMemberMatcher.FindRemovedMembers<PropertyDeclaration>( 
                    second.Properties, first.Properties );

            foreach( MemberRemovedChange item in removedItems )
            {
                // Each removed property is reported once per item the matcher returns.
                typeDifference.PropertyRemoved( item );
            }
        }

        #endregion
    }
}
