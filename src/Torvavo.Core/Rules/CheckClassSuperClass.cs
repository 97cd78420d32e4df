using System;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that compares the first class to the second class,
    /// specifically evaluating class inheritance
    /// </summary>
    public class CheckClassSuperClass : IValidateClassRule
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
            // Only classes that had a base type in the first version are checked, so a class that
            // gains a base type is not examined.
            if( first.IsSubclass ) 
            {
                if( second.IsSubclass ) 
                {
                    // Both versions have a base type, so only a different base counts. For
                    // example, Foo moving from Bar to Baz gives "Foo has changed inheritance from
                    // Bar to Baz".
                    if( first.BaseType != second.BaseType )
                    {
                        string reason = String.Format(
                            "{0} has changed inheritance from {1} to {2}",
                            first.TypeName.Name, first.BaseType.Name,
                            second.BaseType.Name );
                        typeDifference.IdentifiedChange( new BinaryTypeChange( TypeChangeReason.TypeInheritance, first.BaseType, second.BaseType, reason ) );
                    }
                }
                else 
                {
                    // The second version has no base type, for example "Foo is no longer derived
                    // from Bar".
                    string reason = String.Format(
                         "{0} is no longer derived from {1}",
                         first.TypeName.Name, first.BaseType.Name);
                    typeDifference.IdentifiedChange( new BinaryTypeChange( TypeChangeReason.TypeInheritance, first.BaseType, null, reason ) );
                }
            }
        }

        #endregion
    }
}
