using System.Collections.Generic;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    /// <summary>
    /// Rule that scans for types added between two assemblies
    /// </summary>
    public class CheckTypesAdded : IValidateIntrospectedAssemblyRule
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
            // Added types never break existing callers, so they are left out when additions are
            // not wanted.
            if( !project.ReportOnAdditions ) 
            {
                return;
            }

            // The types in the second assembly that are not in the first are the added ones.
            ICollection<TypeName> addedTypes = second.TypeDifferencesFrom( first );

            foreach( TypeName name in addedTypes )
            {
                assemblyDifference.Added( name );
            }
        }

        #endregion
    }
}
