namespace Torvavo.Core
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Compares a ProductAssembly based on its Name,
    /// no extended information is taken into account e.g. file path.
    /// </summary>
    internal sealed class ProductAssemblyNameComparer : IEqualityComparer<ProductAssembly>
    {
        public bool Equals(ProductAssembly x, ProductAssembly y)
        {
            // Names are equal ignoring case, e.g. "Foo.dll" and "FOO.DLL".
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public int GetHashCode(ProductAssembly obj)
        {
            // Ignores case as Equals does, so Intersect and Except match names differing only in
            // case.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
        }
    }
}
