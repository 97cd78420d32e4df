/*
 * Outcome of comparing an assembly pair; Indeterminate pairs are analysed type by type.
 */
using System;

namespace Torvavo.Core
{
    [Serializable]
    public enum AssemblyComparisonResult
    {
        Indeterminate,
        NoChange,
        Removed,
        Changed,
        Added
    }
}
