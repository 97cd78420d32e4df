using System;
using System.Reflection;

namespace Torvavo.Core
{
    /// <summary>
    /// Names the running tool in the reports it writes: its product name, a link to where it runs
    /// from and its version.
    /// </summary>
    public class ApplicationVersionStamp
    {
        public ApplicationVersionStamp()
        {
            Assembly tool = typeof(ApplicationVersionStamp).Assembly;

            Name = tool.GetCustomAttribute<AssemblyProductAttribute>().Product;
            Link = new Uri(tool.Location).AbsoluteUri;
            Version = tool.GetName().Version.ToString();
        }

        public string Name { get; private set; }
        public string Link { get; private set; }
        public string Version { get; private set; }
    }
}
