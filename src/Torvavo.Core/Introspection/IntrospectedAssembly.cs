using System;
using System.Collections.Generic;
using System.Linq;

namespace Torvavo.Core.Introspection {
    /// <summary>
    /// The public types of one version of an assembly, as the introspector found them.
    /// </summary>
    public class IntrospectedAssembly {
        TypeDeclarationCollection types = new TypeDeclarationCollection();

        public IntrospectedAssembly( string name, Version version ) {
            this.Name = name;
            this.Version = version;
        }

        public string Name { get; private set; }
        public Version Version { get; private set; }

        public int TypeCount {
            get {
                return types.Count;
            }
        }

        public void Add( ITypeDeclaration typeDeclaration ) {
            types.Add( typeDeclaration );
        }

        /// <summary>
        /// The declaration of the named type, or null when this assembly has none.
        /// </summary>
        public ITypeDeclaration Lookup( TypeName typeName ) {
            return types.FirstOrDefault( x => x != null && x.TypeName == typeName );
        }

        /// <summary>
        /// Names of the types found in both assemblies, sorted.
        /// </summary>
        public ICollection<TypeName> TypesInCommonWith( IntrospectedAssembly other ) {
            return types.InCommonWith( other.types );
        }

        /// <summary>
        /// Names of the types in this assembly that the other lacks, sorted.
        /// </summary>
        public ICollection<TypeName> TypeDifferencesFrom( IntrospectedAssembly other ) {
            return types.DifferencesFrom( other.types );
        }
    }
}
