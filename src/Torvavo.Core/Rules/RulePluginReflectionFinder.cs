/*
 * Loads each assembly in a folder whose name ends in "Rules.dll". It instantiates every concrete
 * type that implements IValidateTypeRule or IValidateIntrospectedAssemblyRule and adds the
 * instances to the repository. Interfaces are matched by comparing names, not Type objects. Find
 * returns the repository's total count of assembly and type rules, which includes any rules added
 * before the call.
 */
namespace Torvavo.Core.Rules
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Find Rule plugins accessible via System.Reflection
    /// </summary>
    /// <remarks>
    /// Uses reflection to inspect the assemblies located in a folder
    /// for rule implementations
    /// </remarks>
    public class RulePluginReflectionFinder : IRulePluginFinder
    {
        string folder;
        /// <summary>
        /// Directory.GetFiles matches names such as "CoreRules.dll" in the top folder only.
        /// </summary>
        readonly string fileFilter = "*Rules.dll";

        public RulePluginReflectionFinder(string folder)
        {
            this.folder = folder;
        }

        public int Find(IRulePluginRepository repo)
        {
            foreach (string file in Directory.GetFiles(folder, fileFilter))
            {
                // LoadFile loads each plugin from its path, and the count that LoadRules returns
                // is not used here.
                Assembly nextAssembly = Assembly.LoadFile(file);
                LoadRules(nextAssembly, repo);
            }
            return repo.AssemblyRules.Count + repo.TypeRules.Count;
        }

        /// <summary>
        /// TypeFilter callback. The criteria is the interface's full name, and the match succeeds
        /// when the candidate interface's ToString text equals it.
        /// </summary>
        private static bool MatchNameFilter(Type type, object interfaceName)
        {
            string interfaceNameString = interfaceName as string;
            return (type.ToString() == interfaceNameString);
        }

        /// <summary>
        /// Abstract classes and interfaces are excluded because they cannot be instantiated.
        /// FindInterfaces also covers interfaces inherited from base types. GetTypes can throw if a
        /// type in the plugin fails to load, and that exception leaves Find.
        /// </summary>
        private List<Type> FindTypesImplementingInterface(Type requiredInterface, Assembly assembly)
        {
            List<Type> typeList = new List<Type>();

            string interfaceName = requiredInterface.FullName;
            foreach (Type type in assembly.GetTypes())
            {
                if (!type.IsAbstract &&
                    !type.IsInterface &&
                    type.FindInterfaces(new TypeFilter(MatchNameFilter), interfaceName).Length > 0)
                {
                    typeList.Add(type);
                }
            }
            return typeList;
        }

        private int LoadRules(Assembly assembly, IRulePluginRepository repo)
        {
            // Locate the type rules in the assembly
            List<Type> typeRuleList = FindTypesImplementingInterface(typeof(IValidateTypeRule), assembly);
            foreach (Type nextRuleType in typeRuleList)
            {
                // Activator.CreateInstance needs a public parameterless constructor and throws if
                // there is none. Type rules are added before assembly rules.
                IValidateTypeRule nextRuleInstance = (IValidateTypeRule)Activator.CreateInstance(nextRuleType);
                repo.Add(nextRuleInstance);
            }
            
            // Locate the assembly rules in the assembly
            List<Type> assemblyRuleList = FindTypesImplementingInterface(typeof(IValidateIntrospectedAssemblyRule), assembly);
            foreach (Type nextRuleType in assemblyRuleList)
            {
                IValidateIntrospectedAssemblyRule nextRuleInstance = (IValidateIntrospectedAssemblyRule)Activator.CreateInstance(nextRuleType);
                repo.Add(nextRuleInstance);
            }

            // This is the repository total, not the number of rules loaded from this assembly.
            return repo.AssemblyRules.Count + repo.TypeRules.Count;
        }

    }
}
