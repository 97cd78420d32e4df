/*
 * Keeps the two built-in styles, Vanilla and Blue, in a dictionary filled once per repository, and
 * returns the same styler instance for every lookup of a name.
 */
namespace Torvavo.Core.Reporting
{
    using System.Collections.Generic;
    public class DefaultStyleRepository : IReportStyleRepository
    {
        private Dictionary<string, IReportStyler> styles = new Dictionary<string, IReportStyler>();

        private const string VanillaStyle = "Vanilla";
        private const string BlueStyle = "Blue";

        public DefaultStyleRepository()
        {
            styles.Add(VanillaStyle, new DefaultReportStyler());
            styles.Add(BlueStyle, new ClassicReportStyler());
        }

        /// <summary>
        /// Any unknown name falls back to Blue. Matching is case-sensitive, and a null name makes
        /// ContainsKey throw.
        /// </summary>
        public IReportStyler Find(string styleName)
        {
            if (styles.ContainsKey(styleName))
            {
                return styles[styleName];
            }
            return styles[BlueStyle];
        }
    }
}
