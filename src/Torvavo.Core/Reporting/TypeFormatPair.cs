/*
 * A key that pairs a type's simple name with a report format. Because Type.Name is used, types
 * with the same name in different namespaces produce equal pairs.
 */
namespace Torvavo.Core.Reporting
{
    using System;

    public class TypeFormatPair
    {
        public TypeFormatPair()
        {

        }

        public TypeFormatPair(Type type, ReportFormat format)
        {
            this.TypeName = type.Name;
            this.Format = format;
        }

        public string TypeName { get; set; }
        public ReportFormat Format { get; set; }

        public override string ToString()
        {
            return TypeName + Format.ToString();
        }

        /// <summary>
        /// Equal pairs always give the same concatenated string, so the hash stays consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            TypeFormatPair other = obj as TypeFormatPair;
            if ((object)other == null) { return false; }

            // Both fields must match. A pair compared with null or with an object that is not a
            // TypeFormatPair is unequal.
            return this.TypeName == other.TypeName && this.Format == other.Format;
        }
    }
}
