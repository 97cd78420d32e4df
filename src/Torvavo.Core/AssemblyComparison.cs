namespace Torvavo.Core
{
    /// <summary>
    /// One assembly as found in the earlier release (Old) and the later one (New); an added assembly
    /// has no Old and a removed one no New.
    /// </summary>
    public class AssemblyComparison
    {
        public ProductAssembly Old { get; set; }
        public ProductAssembly New { get; set; }
        public AssemblyComparisonResult Result { get; set; }
    }
}
