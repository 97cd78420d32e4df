/*
 * When the project reports removals, records every type name that the older assembly lists as
 * differing from the newer one as a removal in the assembly difference.
 */
using System.Collections.Generic;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    public class CheckTypesRemoved : IValidateIntrospectedAssemblyRule
    {
        #region IValidateIntrospectedAssemblyRule Members

        public void Validate (IntrospectedAssembly first, IntrospectedAssembly second, IAssemblyDifference assemblyDifference, IProductReleaseProject project)
        {
            if ( !project.ReportOnRemovals )
            {
                return;
            }
            // The roles are swapped relative to CheckTypesAdded.
            ICollection<TypeName> removals = first.TypeDifferencesFrom(second);
            foreach ( TypeName name in removals )
            {
                assemblyDifference.Removed(name);
            }
        }

        #endregion
    }
}
