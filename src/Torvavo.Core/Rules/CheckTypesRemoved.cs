using System.Collections.Generic;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that scans for types removed between two assemblies
    /// </summary>
    public class CheckTypesRemoved : IValidateIntrospectedAssemblyRule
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
            // The types in the first assembly that are not in the second are the removed ones.
            // This is the reverse of the call in the added-types rule.
            ICollection<TypeName> removedTypes = first.TypeDifferencesFrom( second );

            foreach( TypeName name in removedTypes )
            {
                // Reported even when only breaking changes are wanted, because callers of a
                // removed type fail.
                assemblyDifference.Removed( name );
            }

            //NOTE, do not include reporting on breaking changes only check as this is a breaking change (API and backwards compatibility)
        }

        #endregion
    }
}
