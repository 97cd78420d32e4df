/*
 * Ordered list of instance constructor declarations with plain Collection behaviour.
 */
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    public class InstanceConstructorDeclarationCollection : Collection<InstanceConstructorDeclaration> { }
}
