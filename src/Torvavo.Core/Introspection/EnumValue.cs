/*
 * Holds one enum member's name and numeric value; ToString gives only the name, and ToCode gives
 * the name, an equals sign and the value.
 */
namespace Torvavo.Core.Introspection {
    /// <summary>
    /// One named value of an enum.
    /// </summary>
    public class EnumValue : ISourceCodeProvider {
        public EnumValue( string name, long value ) {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }
        public long Value { get; private set; }

        public override string ToString() {
            return this.Name;
        }

        /// <summary>
        /// Reads as "Name = Value".
        /// </summary>
        public SourceCode ToCode() {
            SourceCode code = new SourceCode();
            code.Add( new IdentifierTag( this.Name ) );
            code.Add( new PunctuationTag( "=" ) );
            // The number is written as an identifier tag, so Green = 5 gives the tags Green, = and
            // 5.
            code.Add( new IdentifierTag( this.Value.ToString() ) );
            return code;
        }
    }
}
