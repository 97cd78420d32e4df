namespace Torvavo.Core
{
    /// <summary>
    /// File name patterns shared by the release builder, the report builder and the command line.
    /// </summary>
    public static class FileConstants
    {
        /// <summary>
        /// The assemblies of a release folder.
        /// </summary>
        public const string AssemblyFilter = "*.dll";

        /// <summary>
        /// Everything in the output folder, which /clean empties before new reports are written.
        /// </summary>
        public const string OutputFilter = "*.*";

        /// <summary>
        /// A project file saved by ProductReleaseProject.SaveTo.
        /// </summary>
        public const string ProjectFileExtension = ".torvavo";
    }
}
