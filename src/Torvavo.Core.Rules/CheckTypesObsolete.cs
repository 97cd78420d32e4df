/*
 * Reports types that exist in both assemblies and became obsolete in the newer one. The message is
 * the new obsolete reason, or an empty string when none is given. Types obsolete in both versions
 * are not reported again, and nothing runs unless the project reports obsolete types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    public class CheckTypesObsolete: IValidateIntrospectedAssemblyRule
    {
        #region IValidateIntrospectedAssemblyRule Members

        public void Validate (Torvavo.Core.Introspection.IntrospectedAssembly first, Torvavo.Core.Introspection.IntrospectedAssembly second, IAssemblyDifference assemblyDifference, IProductReleaseProject project)
        {
            if ( !project.ReportOnObsolete)
            {
                return;
            }
            ICollection<TypeName> typesInCommon = second.TypesInCommonWith(first);
            foreach ( TypeName name in typesInCommon )
            {
                ITypeDeclaration was = first.Lookup(name);
                ITypeDeclaration isNow = second.Lookup(name);
                // Both declarations are looked up by the same shared name, one in each assembly.
                if ( isNow.IsObsolete && was.IsObsolete == false)
                {
                    string msg = String.Empty;
                    if (!String.IsNullOrEmpty(isNow.ObsoleteReason))
                    {
                        msg = isNow.ObsoleteReason;
                    }
                    assemblyDifference.Obsolete(was.TypeName, msg);
                }


            }
        }

        #endregion
    }
}
