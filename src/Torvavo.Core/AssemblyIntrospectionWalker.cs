/*
 * Compares two introspected versions of one assembly. Every registered assembly-level rule runs
 * first against the pair. Then each type found in both versions goes to the supplied type walker
 * together with a new type difference built from the old declaration. Types whose difference
 * reports a change are recorded on the shared assembly difference, which the rules and the walker
 * both write into.
 */
using System.Collections.Generic;
using Torvavo.Core.Introspection;
using Torvavo.Core.Rules;

namespace Torvavo.Core
{
    public class AssemblyIntrospectionWalker : IWalkIntrospectedAssemblies
    {
        /// <summary>
        /// Rules run in the order they were added; duplicates are kept and run twice.
        /// </summary>
        private List<IValidateIntrospectedAssemblyRule> rules = new List<IValidateIntrospectedAssemblyRule>();

        #region IWalkIntrospectedAssemblies Members

        public void Walk(IntrospectedAssembly first, IntrospectedAssembly second,
            IWalkTypeDifferences walker, IAssemblyDifference assemblyDifference,
            IProductReleaseProject project)
        {
            foreach (var rule in rules)
            {
                rule.Validate(first, second, assemblyDifference, project);
            }

            // Types present in only one version are not walked here.
            ICollection<TypeName> commonTypes = second.TypesInCommonWith(first);

            var factory = new TypeDifferenceFactory();

            foreach (var commonType in commonTypes)
            {
                var firstType = first.Lookup(commonType);
                var secondType = second.Lookup(commonType);

                // The difference is seeded from the old declaration, and the walker fills it in.
                var typeDifference = factory.Create(firstType);

                walker.Walk(firstType, secondType, assemblyDifference, typeDifference, project);

                // Unchanged types are never reported to the assembly difference.
                if (typeDifference.HasChanged)
                {
                    assemblyDifference.Changed(typeDifference);
                }
            }
        }

        #endregion

        public void Add(IValidateIntrospectedAssemblyRule rule)
        {
            rules.Add(rule);
        }

        public void AddRange(IEnumerable<IValidateIntrospectedAssemblyRule> rules)
        {
            this.rules.AddRange(rules);
        }
    }
}
