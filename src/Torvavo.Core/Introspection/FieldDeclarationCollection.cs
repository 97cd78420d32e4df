/*
 * Ordered list of field declarations with plain Collection behaviour.
 */
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    public class FieldDeclarationCollection : Collection<FieldDeclaration> { }
}
