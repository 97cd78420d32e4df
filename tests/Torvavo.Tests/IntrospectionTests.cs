/*
 * Checks the model that the comparison is built on, without going through the console. It covers
 * type-name equality and ordering, how keywords are written, how two introspected assemblies are
 * set against each other, the churn figure, XML round trips through XmlSerializer, and a
 * Mono.Cecil introspection of this test assembly. Surface is read by that last test, so it must
 * stay public and keep one public event and one internal event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Torvavo.Cecil;
using Torvavo.Core;
using Torvavo.Core.Introspection;
using Xunit;

namespace Torvavo.Tests
{
    /// <summary>
    /// Introspected by the last test: deriving from List&lt;int&gt; gives the class a closed
    /// generic base type, and the internal event must not appear in the public surface.
    /// </summary>
    public class Surface : List<int>
    {
        public event EventHandler Seen;
        internal event EventHandler Hidden;
    }

    public class IntrospectionTests
    {
        /// <summary>
        /// Builds a TypeName from a dotted full name; the first assertion below shows that A.B.Type
        /// splits into namespace A.B and name Type.
        /// </summary>
        static TypeName Name(string fullName)
        {
            return new TypeName(new FullyQualifiedName(fullName));
        }

        [Fact]
        public void TypeNamesAreEqualByNamespaceAndNameAndSortByNamespaceFirst()
        {
            Assert.True(Name("A.B.Type") == new TypeName(new Namespace("A.B"), new Name("Type")));
            Assert.Equal(Name("A.B.Type").GetHashCode(), Name("A.B.Type").GetHashCode());
            Assert.False(Name("A.Type") == Name("B.Type"));
            // Names are compared with case, so A.type and A.Type are not equal.
            Assert.False(Name("A.Type").Equals(Name("A.type")));

            // Names sort by namespace first. Top has no namespace, so it comes before anything in
            // A, and A.Z comes before B.A. Any name sorts after null.
            var sorted = new[] { Name("B.A"), Name("A.Z"), Name("Top"), Name("A.B") }.OrderBy(x => x).Select(x => x.ToString());
            Assert.Equal(new[] { "Top", "A.B", "A.Z", "B.A" }, sorted);
            Assert.True(Name("A.B").CompareTo(null) > 0);
        }

        [Fact]
        public void SystemTypesAreWrittenByTheirKeyword()
        {
            // System.Int32 is written as its keyword int, System.Guid has no keyword and is
            // written without its namespace, and an Int32 in another namespace is not treated as
            // the keyword.
            Assert.Equal("int", Name("System.Int32").ToCode().Single().Value);
            Assert.Equal("Guid", Name("System.Guid").ToCode().Single().Value);
            Assert.Equal("Int32", Name("Other.Int32").ToCode().Single().Value);
        }

        [Fact]
        public void AssembliesGiveTheirCommonAndDifferingTypesSortedByName()
        {
            var first = new IntrospectedAssembly("Lib.dll", new Version(1, 0));
            var second = new IntrospectedAssembly("Lib.dll", new Version(2, 0));
            first.Add(new ClassDeclaration(Name("N.Kept"), new ObsoleteMarker()));
            first.Add(new ClassDeclaration(Name("N.Gone"), new ObsoleteMarker()));
            // Colour is an enum in the first build and an interface in the second, so it still
            // counts as common by name, while MatchesType tells the two kinds apart.
            first.Add(new EnumTypeDeclaration(Name("N.Colour"), new ObsoleteMarker()));
            second.Add(new InterfaceDeclaration(Name("N.Colour"), new ObsoleteMarker()));
            second.Add(new ClassDeclaration(Name("N.Kept"), new ObsoleteMarker()));
            second.Add(new ClassDeclaration(Name("N.New"), new ObsoleteMarker()));

            // Results come back sorted by name, not in the order the types were added.
            Assert.Equal(new[] { Name("N.Colour"), Name("N.Kept") }, second.TypesInCommonWith(first));
            Assert.Equal(new[] { Name("N.New") }, second.TypeDifferencesFrom(first));
            Assert.Equal(new[] { Name("N.Gone") }, first.TypeDifferencesFrom(second));
            Assert.False(first.Lookup(Name("N.Colour")).MatchesType(second.Lookup(Name("N.Colour"))));
            // Lookup returns null for a name the assembly does not hold.
            Assert.Null(second.Lookup(Name("N.Gone")));
        }

        [Fact]
        public void ChurnIsTheChangedTypesOutOfAllTypesCounted()
        {
            // With nothing counted, the result is 0.
            Assert.Equal(0, new ChurnCalculator().Calculate());

            var calculator = new ChurnCalculator();
            calculator.IncrementAdded(1);
            calculator.IncrementRemoved(1);
            calculator.IncrementChanged(2);
            calculator.IncrementTotal(40 + 40);
            // Added, removed and changed make 1 + 1 + 2 = 4 types out of 80 counted, and 4 / 80
            // gives 5.
            Assert.Equal(5, calculator.Calculate());

            var first = new IntrospectedAssembly("Lib.dll", new Version(1, 0));
            first.Add(new ClassDeclaration(Name("N.A"), new ObsoleteMarker()));
            var difference = new AssemblyDifference();
            difference.Added(Name("N.B"));
            // An assembly compared with itself, with one added type filed on the difference, gives
            // 50: one change out of two types counted.
            Assert.Equal(50, new ChurnCalculator(first, first, difference).Calculate());
        }

        /// <summary>
        /// Turns XML text back into an object with XmlSerializer; RoundTrip feeds it whatever the
        /// same serializer has just written.
        /// </summary>
        static T ReadBack<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        static T RoundTrip<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return ReadBack<T>(writer.ToString());
            }
        }

        [Fact]
        public void WrittenXmlReadsBackAsItWasWritten()
        {
            // Generic type names keep their argument list through a round trip.
            Assert.Equal("N.Box<T>", RoundTrip(Name("N.Box<T>")).ToString());
            Assert.Equal("Box<T>", RoundTrip(new TypeNameReference("Box<T>", "N", Guid.NewGuid().ToString())).TypeName);

            var difference = new ProductReleaseDifference();
            difference.Added(new ProductAssembly("/lib/Lib.dll"));
            // A changed-assemblies list with nothing in it is left out of the XML entirely, and
            // the added assembly reads back under its file name without the folder part.
            Assert.Null(XDocument.Parse(difference.ToXml()).Root.Element("ChangedAssemblies"));
            Assert.Equal("Lib.dll", ReadBack<ProductReleaseDifference>(difference.ToXml()).AddedAssemblies.Single().Name);

            // Keywords are written as kw elements.
            Assert.Contains("<kw>int</kw>", new KeywordTag("int").ToXml());
        }

        [Fact]
        public void IntrospectionKeepsTheSurfaceAndNamesClosedGenericsByTheirArguments()
        {
            // Reads this test assembly from its location on disk, so Surface is introspected
            // exactly as it was compiled.
            var introspection = new MonoCecilAssemblyIntrospector().IntrospectAssembly(new ProductAssembly(typeof(Surface).Assembly.Location));
            var surface = (ClassDeclaration)introspection.Lookup(Name("Torvavo.Tests.Surface"));

            // The closed base type is named with its argument, and the argument is not shortened
            // to a keyword: List<Int32>.
            Assert.Equal("List<Int32>", surface.BaseType.Name);
            // Only the public event is kept, because Hidden is internal.
            Assert.Equal(new[] { "Seen" }, surface.Events.Select(e => e.Name));
        }
    }
}
