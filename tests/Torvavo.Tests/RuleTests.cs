/*
 * Checks each kind of change found between the two sample builds by reading the XML pages that one
 * shared console run writes. SampleComparison makes that run, and xUnit hands the same instance to
 * every RuleTests test through IClassFixture, so those tests only read its folder and must not
 * write into it. Page, Changes and Types turn an XML page into plain strings that the assertions
 * compare in order. SwitchedOffKindsAreSilent makes its own runs into separate folders, using
 * switches that leave kinds of change out.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Torvavo.Tests
{
    /// <summary>
    /// Compares the two sample builds once through the console, with every kind of change reported.
    /// </summary>
    public class SampleComparison
    {
        /// <summary>
        /// Runs once for the whole test class. Neither the exit code nor the output is checked
        /// here, so a run that fails shows up in the tests as missing pages.
        /// </summary>
        public SampleComparison()
        {
            Folder = ConsoleRun.NewFolder();
            string output;
            ConsoleRun.Run(out output, ConsoleRun.SampleArgs(Folder, "/xml"));
        }

        /// <summary>
        /// Output folder of the shared run, read by every RuleTests test.
        /// </summary>
        public string Folder { get; private set; }
    }

    public class RuleTests : IClassFixture<SampleComparison>
    {
        private readonly string folder;

        public RuleTests(SampleComparison comparison)
        {
            folder = comparison.Folder;
        }

        /// <summary>
        /// Loads the XML page for an assembly or a type; type pages are named by the short type
        /// name, for example Fields.
        /// </summary>
        static XElement Page(string folder, string name)
        {
            return XDocument.Parse(File.ReadAllText(Path.Combine(folder, name + ".xml"))).Root;
        }

        /// <summary>
        /// Joins the text of each child element of a code block with spaces, so a method shows as
        /// the tokens void Aging ( ). A missing block gives an empty string, which is how LosesBase
        /// ends up with nothing after its arrow.
        /// </summary>
        static string Code(XElement code)
        {
            return code == null ? "" : string.Join(" ", code.Elements().Select(e => e.Value));
        }

        /// <summary>
        /// Each change filed under the heading, as its code ("was -> is now" for a change) and message.
        /// </summary>
        static List<string> Changes(string folder, string type, string heading)
        {
            XElement list = Page(folder, type).Element(heading);
            if (list == null)
            {
                return new List<string>();
            }

            // The message is appended after a colon even when it is empty, which is why many of
            // the expected strings end in a bare colon.
            return list.Elements().Select(c => (c.Element("Code") != null
                ? Code(c.Element("Code"))
                : Code(c.Element("Was")) + " -> " + Code(c.Element("IsNow"))) + " : " + c.Element("Message").Value).ToList();
        }

        /// <summary>
        /// Lists the FullName of each type filed under the heading on the assembly page; a heading
        /// the page lacks gives an empty list.
        /// </summary>
        static List<string> Types(string folder, string heading)
        {
            XElement list = Page(folder, "Sample.dll").Element(heading);
            return list == null ? new List<string>() : list.Elements().Select(t => t.Attribute("FullName").Value).ToList();
        }

        [Fact]
        public void TypesAddedRemovedAndNewlyObsoleteAreFiledOnTheAssembly()
        {
            Assert.Equal(new[] { "Sample.Added" }, Types(folder, "AddedTypes"));
            Assert.Equal(new[] { "Sample.Removed" }, Types(folder, "RemovedTypes"));
            Assert.Equal(new[] { "Sample.BecomesObsolete" }, Types(folder, "ObsoleteTypes"));
            // The obsolete message is carried as the Message attribute of the type element.
            Assert.Equal("Use Stays", Page(folder, "Sample.dll").Element("ObsoleteTypes").Element("Type").Attribute("Message").Value);
            // Stays is not filed as a changed type, so the run's findings about it leave it with
            // no changes to report.
            Assert.DoesNotContain("Sample.Stays", Types(folder, "ChangedTypes"));
        }

        [Fact]
        public void KindAbstractAndSealedChangesAreFiledUnderTypeTaxonomy()
        {
            // Changes of kind and the abstract and sealed markers are all filed together under
            // TypeTaxonomy.
            Assert.Equal(new[] { "BecomesInterface : Type was Class is now Interface" }, Changes(folder, "BecomesInterface", "TypeTaxonomy"));
            Assert.Equal(new[] { "class BecomesAbstract : Sample.BecomesAbstract is now abstract" }, Changes(folder, "BecomesAbstract", "TypeTaxonomy"));
            Assert.Equal(new[] { "class BecomesSealed : Class is now marked as sealed" }, Changes(folder, "BecomesSealed", "TypeTaxonomy"));
        }

        [Fact]
        public void BaseClassAndInterfaceChanges()
        {
            Assert.Equal(new[] { "Base1 -> Base2 : Base type changed from Sample.Base1 to Sample.Base2" }, Changes(folder, "ChangesBase", "InheritanceChanged"));
            // When the base is lost, the IsNow block is absent, so the text after the arrow is
            // empty.
            Assert.Equal(new[] { "Base1 ->  : Type no longer derived from Sample.Base1." }, Changes(folder, "LosesBase", "InheritanceChanged"));
            // Interface swaps go under TypeTaxonomy rather than InheritanceChanged, with the
            // removal listed before the addition.
            Assert.Equal(new[] { "IOld : Interface removed", "INew : Interface added" }, Changes(folder, "SwapsInterface", "TypeTaxonomy"));
        }

        [Fact]
        public void FieldsAddedRemovedObsoleteAndRetyped()
        {
            Assert.Equal(new[] { "int Aging : Use Kept" }, Changes(folder, "Fields", "FieldsObsolete"));
            // A retyped field appears three times: removed with its old type, added with its new
            // type, and changed, where the message gives both type names in full.
            Assert.Equal(new[] { "int Dropped : ", "int Retyped : " }, Changes(folder, "Fields", "FieldsRemoved"));
            Assert.Equal(new[] { "long Retyped : ", "int Fresh : " }, Changes(folder, "Fields", "FieldsAdded"));
            Assert.Equal(new[] { "int Retyped -> long Retyped : Field changed type from System.Int32 to System.Int64" }, Changes(folder, "Fields", "FieldsChanged"));
        }

        [Fact]
        public void PropertiesAddedRemovedObsoleteRetypedAndLosingAnAccessor()
        {
            // A property made obsolete without a message gets an empty message text.
            Assert.Equal(new[] { "int Aging { get; set; } : " }, Changes(folder, "Properties", "PropertiesObsolete"));
            Assert.Equal(new[] { "int Dropped { get; set; } : " }, Changes(folder, "Properties", "PropertiesRemoved"));
            Assert.Equal(new[] { "int Fresh { get; set; } : " }, Changes(folder, "Properties", "PropertiesAdded"));
            // Losing an accessor is a change to the same property, and it shows in the accessor
            // list written on each side.
            Assert.Equal(new[]
            {
                "int Retyped { get; set; } -> string Retyped { get; set; } : Property changed type from System.Int32 to System.String",
                "int LosesSetter { get; set; } -> int LosesSetter { get; } : Set removed",
                "int LosesGetter { get; set; } -> int LosesGetter { set; } : Get removed"
            }, Changes(folder, "Properties", "PropertiesChanged"));
        }

        [Fact]
        public void MethodsAddedRemovedObsoleteAndOverloadsToldApartByParameters()
        {
            Assert.Equal(new[] { "void Aging ( ) : Use Kept" }, Changes(folder, "Methods", "MethodsObsolete"));
            // Overloads are told apart by their parameter types: Reparam taking int is removed and
            // Reparam taking string is added, and Kept taking int is listed as added.
            Assert.Equal(new[] { "void Dropped ( ) : ", "void Reparam ( int ) : " }, Changes(folder, "Methods", "MethodsRemoved"));
            Assert.Equal(new[] { "void Kept ( int ) : ", "void Reparam ( string ) : ", "void Fresh ( ) : " }, Changes(folder, "Methods", "MethodsAdded"));
        }

        [Fact]
        public void EnumValuesAddedRemovedAndRenumbered()
        {
            // Green moves from 2 to 5, so it appears as added and as removed as well as changed.
            Assert.Equal(new[] { "Green = 5 : ", "Yellow = 4 : " }, Changes(folder, "Colour", "ValuesAdded"));
            Assert.Equal(new[] { "Green = 2 : ", "Blue = 3 : " }, Changes(folder, "Colour", "ValuesRemoved"));
            // Under ValuesChanged each side gets an entry of its own, the new value first with the
            // message New value, then the old value.
            Assert.Equal(new[] { "Green = 5 : New value", "Green = 2 : Old value" }, Changes(folder, "Colour", "ValuesChanged"));
        }

        [Fact]
        public void SwitchedOffKindsAreSilent()
        {
            string quiet = ConsoleRun.NewFolder();
            string output;
            // The test expects -a, -r and -o to leave out added, removed and obsolete changes, for
            // types and members alike, while a changed field is still reported.
            ConsoleRun.Run(out output, ConsoleRun.SampleArgs(quiet, "/xml", "-a", "-r", "-o"));

            Assert.Empty(Types(quiet, "AddedTypes"));
            Assert.Empty(Types(quiet, "RemovedTypes"));
            Assert.Empty(Types(quiet, "ObsoleteTypes"));
            // SwapsInterface is no longer a changed type, because its only changes are one
            // interface removed and another added.
            Assert.DoesNotContain("Sample.SwapsInterface", Types(quiet, "ChangedTypes"));
            Assert.Empty(Changes(quiet, "Fields", "FieldsAdded"));
            Assert.Empty(Changes(quiet, "Fields", "FieldsRemoved"));
            Assert.Empty(Changes(quiet, "Fields", "FieldsObsolete"));
            Assert.Single(Changes(quiet, "Fields", "FieldsChanged"));
            // No page is written for a type that is left with nothing to report.
            Assert.False(File.Exists(Path.Combine(quiet, "Methods.xml")));

            string noChanges = ConsoleRun.NewFolder();
            // The test expects -c to leave out changes to existing members as well as taxonomy and
            // inheritance changes, while retyped fields still show up as removed and added.
            ConsoleRun.Run(out output, ConsoleRun.SampleArgs(noChanges, "/xml", "-c"));

            Assert.Empty(Changes(noChanges, "Fields", "FieldsChanged"));
            Assert.Empty(Changes(noChanges, "Properties", "PropertiesChanged"));
            Assert.False(File.Exists(Path.Combine(noChanges, "ChangesBase.xml")));
            Assert.False(File.Exists(Path.Combine(noChanges, "BecomesAbstract.xml")));
            Assert.Equal(new[] { "long Retyped : ", "int Fresh : " }, Changes(noChanges, "Fields", "FieldsAdded"));
            Assert.Equal(new[] { "int Dropped : ", "int Retyped : " }, Changes(noChanges, "Fields", "FieldsRemoved"));
        }
    }
}
