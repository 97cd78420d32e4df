/*
 * Reads an assembly file with Mono.Cecil and builds an IntrospectedAssembly that holds its name,
 * its version and declarations for its public types.
 */
using System;
using System.IO;
using Mono.Cecil;
using Torvavo.Core;
using Torvavo.Core.Introspection;


namespace Torvavo.Cecil
{
    public class MonoCecilAssemblyIntrospector : IAssemblyIntrospector
    {
        public IntrospectedAssembly IntrospectAssembly(ProductAssembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            // The file is loaded from the product assembly's path; the recorded name comes from
            // the product assembly, and only the version comes from metadata.
            AssemblyDefinition assemblyToDiscover = AssemblyDefinition.ReadAssembly(assembly.Path);
            var introspection = new IntrospectedAssembly(assembly.Name, assemblyToDiscover.Name.Version);
            // Only the top-level types of the main module are visited, and AddTo skips the
            // non-public ones.
            foreach (var type in assemblyToDiscover.MainModule.Types)
            {
                type.AddTo(introspection);
            }
            return introspection;
        }
    }
}
