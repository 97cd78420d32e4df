/*
 * Keeps rule plug-ins in two separate lists, one for type rules and one for introspected-assembly
 * rules; the Add overload that is called picks the list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Rules
{
    public class RulePluginRepository : IRulePluginRepository
    {
        /// <summary>
        /// A Collection&lt;T&gt; built over a list wraps it rather than copying it, so changes made
        /// through the returned collection reach the repository's list.
        /// </summary>
        public Collection<IValidateTypeRule> TypeRules
        {
            get { return new Collection<IValidateTypeRule>(typeRules); }
        }

        public Collection<IValidateIntrospectedAssemblyRule> AssemblyRules
        {
            get { return new Collection<IValidateIntrospectedAssemblyRule>(assemblyRules); }
        }

        private List<IValidateTypeRule> typeRules = new List<IValidateTypeRule>();

        private List<IValidateIntrospectedAssemblyRule> assemblyRules = new List<IValidateIntrospectedAssemblyRule>();

        #region IRulePluginRepository Members

        /// <summary>
        /// No check for null or duplicates; a rule added twice appears twice in AssemblyRules.
        /// </summary>
        public void Add(IValidateIntrospectedAssemblyRule rule)
        {
            assemblyRules.Add(rule);
        }

        public void Add(IValidateTypeRule rule)
        {
            typeRules.Add(rule);
        }

        #endregion
    }
}
