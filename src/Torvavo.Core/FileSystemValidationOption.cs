/*
 * Chooses between requiring a file to exist and skipping the check.
 */
namespace Torvavo.Core
{
    public enum FileSystemValidationOption
    {
        EnsureExists,
        Off
    }
}
