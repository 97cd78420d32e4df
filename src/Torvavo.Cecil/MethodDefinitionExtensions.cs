/*
 * Maps Cecil methods onto method and instance-constructor declarations, and decides which methods
 * count as visible. Each declaration holds a signature built from the method name plus each
 * parameter's type name, in order; parameter names are not recorded.
 */
using Torvavo.Core.Introspection;
using Mono.Cecil;

namespace Torvavo.Cecil
{
    public static class MethodDefinitionExtensions
    {
        public static MethodDeclaration ToMethodDeclaration(this MethodDefinition method)
        {
            // Interface methods are abstract in metadata, so IsAbstract is set only for abstract
            // methods of non-interface types.
            return new MethodDeclaration(method.Name, method.ReturnType.ToTypeName(), method.BuildObsoleteMarker(), method.DeclaringType.ToTypeName())
            {
                Signature = method.Signature(),
                IsAbstract = method.IsAbstract && !method.DeclaringType.IsInterface,
                IsProtected = method.IsProtected()
            };
        }
        public static bool IsInterfaceMethod(this MethodDefinition method)
        {
            // Accessors and operators are special-name methods, and constructors are ruled out as
            // well, so only ordinary public methods pass this check.
            if (method.IsSpecialName || method.IsConstructor)
            {
                return false;
            }
            return method.IsPublic;
        }
        /// <summary>
        /// The declaration is named after the given type rather than the method, whose name is
        /// .ctor.
        /// </summary>
        public static InstanceConstructorDeclaration ToConstructorDeclaration(this MethodDefinition method, TypeReference discoveredType)
        {
            return new InstanceConstructorDeclaration(discoveredType.ToTypeName(), method.BuildObsoleteMarker())
            {
                Signature = method.Signature()
            };
        }
        static Signature Signature(this MethodDefinition method)
        {
            var signature = new Signature(method.Name);
            if (method.HasParameters)
            {
                foreach (var p in method.Parameters)
                {
                    // For M(int, ref string) the signature holds M, then Int32 and String, because
                    // ToTypeName drops the ampersand from by-reference parameter types.
                    signature.Add(new Parameter(p.ParameterType.ToTypeName()));
                }
            }
            return signature;
        }
        public static bool IsIncluded(this MethodDefinition method)
        {
            return method.IsPublic || method.IsProtected();
        }
        /// <summary>
        /// Family, FamilyAndAssembly and FamilyOrAssembly correspond to protected, private
        /// protected and protected internal.
        /// </summary>
        public static bool IsProtected(this MethodDefinition method)
        {
            return method.IsFamily || method.IsFamilyAndAssembly || method.IsFamilyOrAssembly;
        }
    }
}
