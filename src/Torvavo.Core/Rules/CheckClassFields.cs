using System.Collections.ObjectModel;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that compares the first class to the second class,
    /// specifically comparing the Fields of each class
    /// </summary>
    public class CheckClassFields : IValidateClassRule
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
                              ITypeDifference typeDifference)
        {
            // Skips matching when neither class has fields.
            if( (first.Fields.Count == 0) && (second.Fields.Count == 0) )
                return;

            // Obsolete fields are looked up in the first class's field list.
            Collection<MemberObsoleteChange> obsoleteItems = 
                TypeMemberMatcher.FindObsoleteMembers<FieldDeclaration>( 
                    first.Fields );

            foreach( MemberObsoleteChange item in obsoleteItems )
            {
                typeDifference.FieldObsolete( item );
            }

            // The second class's fields are passed first, as in the property rule, and the order
            // decides which side counts as removed.
            Collection<MemberRemovedChange> removedItems =
                TypeMemberMatcher.FindRemovedMembers<FieldDeclaration>(
                    second.Fields, first.Fields );

            foreach( MemberRemovedChange item in removedItems ) 
            {
                // Each removed field is reported once per item the matcher returns.
                typeDifference.FieldRemoved( item );
            }
        }

        #endregion
    }
}
