using System;
using System.Collections.Generic;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that scans for types obsolete between two assemblies
    /// </summary>
    public class CheckTypesObsolete : IValidateIntrospectedAssemblyRule
    {
        #region IValidateIntrospectedAssemblyRule Members

        /// <summary>
        /// Method that this rule implements
        /// </summary>
        /// <param name="first">first assembly</param>
        /// <param name="second">second assembly</param>
        /// <param name="assemblyDifference">API to report assembly diffs</param>
        /// <param name="project">the project's report settings</param>
        public void Validate( IntrospectedAssembly first, IntrospectedAssembly second, IAssemblyDifference assemblyDifference, IProductReleaseProject project ) 
        {
            // Only types present in both assemblies can newly become obsolete. Added and removed
            // types are handled by their own rules.
            ICollection<TypeName> commonTypes = second.TypesInCommonWith( first );

            TypeDifferenceFactory typeDiffFactory = new TypeDifferenceFactory();

            foreach( TypeName name in commonTypes ) 
            {
                ITypeDeclaration firstType = first.Lookup( name );
                ITypeDeclaration secondType = second.Lookup( name );

                // Reports only a change to obsolete. A type that was already obsolete, or that is
                // no longer obsolete, is not reported.
                if( secondType.IsObsolete && !firstType.IsObsolete ) 
                {
                    // The reason stays empty when the second type gives none, so a null reason is
                    // never passed on.
                    string reason = string.Empty;

                    if( !string.IsNullOrEmpty( secondType.ObsoleteReason ) ) 
                    {
                        reason = secondType.ObsoleteReason;
                    }

                    // The first type's name is reported; both lookups used the same name.
                    assemblyDifference.Obsolete( firstType.TypeName, reason );
                }
            }
        }

        #endregion
    }
}
