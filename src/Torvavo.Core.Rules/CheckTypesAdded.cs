/*
 * When the project reports additions, records every type name that the newer assembly lists as
 * differing from the older one as an addition in the assembly difference.
 */
using System.Collections.Generic;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    public class CheckTypesAdded: IValidateIntrospectedAssemblyRule
    {
        #region IValidateIntrospectedAssemblyRule Members

        public void Validate (IntrospectedAssembly first, IntrospectedAssembly second,
                              IAssemblyDifference assemblyDifference, IProductReleaseProject project)
        {
            if ( !project.ReportOnAdditions )
            {
                return;
            }
            // CheckTypesRemoved makes this same call with the two assemblies swapped.
            ICollection<TypeName> additions = second.TypeDifferencesFrom(first);
            foreach ( TypeName name in additions )
            {
                assemblyDifference.Added(name);
            }
        }

        #endregion
    }
}
