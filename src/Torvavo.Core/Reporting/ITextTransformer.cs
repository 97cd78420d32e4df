/*
 * Contract for a transformation that maps one string to another string.
 */
using Torvavo.Core;
using System.Security;
using System.Xml.Xsl;

namespace Torvavo.Core.Reporting
{
    public interface ITextTransformer
    {
        string Transform(string text);
    }
}
