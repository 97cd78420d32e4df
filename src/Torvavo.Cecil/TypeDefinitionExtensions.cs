/*
 * Walks a Cecil type definition and builds the matching declaration for the introspection model.
 * AddTo admits only public types, and BuildTypeDeclaration chooses the enum, class or interface
 * builder. Each builder creates the declaration with the type's name and obsolete marker, then
 * fills in members through the Populate helpers. Those helpers filter members by visibility and
 * convert them with the other extension classes. Base classes other than System.Object, and
 * implemented interfaces, are recorded after the members.
 */
using System;
using Mono.Cecil;
using Torvavo.Core.Introspection;


namespace Torvavo.Cecil
{
    public static class TypeDefinitionExtensions
    {
        public static void AddTo(this TypeDefinition discoveredType, IntrospectedAssembly introspection)
        {
            // Non-public types are skipped, so they never reach the introspection.
            if (discoveredType.IsPublic)
            {
                introspection.Add(discoveredType.BuildTypeDeclaration());
            }
        }
        public static ITypeDeclaration BuildTypeDeclaration(this TypeDefinition discovered)
        {
            ITypeDeclaration typeDecl = null;
            // Enums are tested first because Cecil's IsClass only means "not an interface", which
            // enums also satisfy; structs therefore end up as class declarations.
            if (discovered.IsEnum)
            {
                typeDecl = discovered.BuildEnum();
            }
            else if (discovered.IsClass)
            {
                typeDecl = discovered.BuildClass();
            }
            else if (discovered.IsInterface)
            {
                typeDecl = discovered.BuildInterface();
            }
            return typeDecl;
        }
        static EnumTypeDeclaration BuildEnum(this TypeDefinition discovered)
        {
            // The check is repeated so that calling the builder on a non-enum fails with
            // ArgumentException.
            if (discovered.IsEnum)
            {
                var enumDecl = new EnumTypeDeclaration(discovered.ToTypeName(), discovered.BuildObsoleteMarker());
                discovered.PopulateAllowedValues(enumDecl);
                return enumDecl;
            }
            throw new ArgumentException("Type definition is not an enum", "discovered");
        }
        static InterfaceDeclaration BuildInterface(this TypeDefinition discovered)
        {
            var interfaceDecl = new InterfaceDeclaration(discovered.ToTypeName(), discovered.BuildObsoleteMarker());
            // Interfaces get events, properties and methods but no fields, and their methods are
            // filtered by IsInterfaceMethod through the interface overload of PopulateMethods.
            discovered.PopulateEvents(interfaceDecl);
            discovered.PopulateProperties(interfaceDecl);
            discovered.PopulateMethods(interfaceDecl);

            if (discovered.HasInterfaces)
            {
                // Each directly listed interface is recorded by type name; for an interface, these
                // are the interfaces it extends.
                foreach (var i in discovered.Interfaces)
                {
                    interfaceDecl.Implementing(i.InterfaceType.ToTypeName());
                }
            }
            return interfaceDecl;
        }
        static bool HasSuperClass(this TypeDefinition discovered)
        {
            // System.Object is never recorded as a base, and a type with a null BaseType has none;
            // a struct records System.ValueType.
            return discovered.BaseType != null && discovered.BaseType.FullName != "System.Object";
        }
        static ClassDeclaration BuildClass(this TypeDefinition discovered)
        {
            // Both flags come straight from metadata, so a static class shows up as both abstract
            // and sealed.
            var classDecl = new ClassDeclaration(discovered.ToTypeName(), discovered.BuildObsoleteMarker())
            {
                IsAbstract = discovered.IsAbstract,
                IsSealed = discovered.IsSealed
            };
            discovered.PopulateEvents(classDecl);
            discovered.PopulateFields(classDecl);
            discovered.PopulateProperties(classDecl);
            discovered.PopulateMethods(classDecl);

            if (discovered.HasSuperClass())
            {
                classDecl.DerivedFrom(discovered.BaseType.ToTypeName());
            }

            if (discovered.HasInterfaces)
            {
                foreach (var i in discovered.Interfaces)
                {
                    classDecl.Implementing(i.InterfaceType.ToTypeName());
                }
            }
            return classDecl;
        }
        static void PopulateEvents(this TypeDefinition discovered, ReferenceTypeDeclaration publicType)
        {
            // An event is recorded when its add accessor is visible to callers or derived types.
            if (discovered.HasEvents)
            {
                // Only the add accessor decides inclusion; the visibility of the remove accessor
                // is not checked.
                foreach (var e in discovered.Events)
                {
                    if (e.AddMethod.IsIncluded())
                    {
                        publicType.Add(e.ToEventDeclaration());
                    }
                }
            }
        }
        static void PopulateFields(this TypeDefinition discovered, ClassDeclaration publicType)
        {
            if (discovered.HasFields)
            {
                foreach (var field in discovered.Fields)
                {
                    // Public and protected fields are included, while special-name fields are not.
                    if (field.IsIncluded())
                    {
                        publicType.Add(field.ToFieldDeclaration());
                    }
                }
            }
        }
        static void PopulateAllowedValues(this TypeDefinition discovered, EnumTypeDeclaration publicType)
        {
            if (discovered.HasFields)
            {
                foreach (var field in discovered.Fields)
                {
                    // Only public fields that are not special-name become values, which skips the
                    // enum's value__ field, since it is marked special-name.
                    if (field.IsPublicField())
                    {
                        var value = 0L;
                        try
                        {
                            // Constant is boxed in the underlying type, and Convert.ToInt64 widens
                            // it, so byte 5 becomes 5L. A ulong above long.MaxValue throws
                            // OverflowException and is stored as 0, and so is a constant that
                            // cannot be converted.
                            value = Convert.ToInt64(field.Constant);
                        }
                        catch (OverflowException)
                        {
                            value = 0L;
                        }
                        catch (InvalidCastException)
                        {
                            value = 0L;
                        }
                        publicType.Add(field.Name, value);
                    }
                }
            }
        }
        static void PopulateProperties(this TypeDefinition discovered, ReferenceTypeDeclaration publicType)
        {
            if (discovered.HasProperties)
            {
                foreach (var property in discovered.Properties)
                {
                    // The declaration is built first and kept only if one of its accessors is
                    // public, so properties whose accessors are only protected are skipped, unlike
                    // fields and methods.
                    var declaration = property.ToPropertyDeclaration();
                    if (declaration.HasPublicGetter || declaration.HasPublicSetter)
                    {
                        publicType.Add(declaration);
                    }
                }
            }
        }
        static void PopulateMethods(this TypeDefinition discovered, ClassDeclaration publicType)
        {
            if (discovered.HasMethods)
            {
                foreach (var method in discovered.Methods)
                {
                    // Public or protected methods pass this check. Ordinary ones become method
                    // declarations, and among special-name methods only constructors are kept, so
                    // accessors and operators are left out.
                    if (method.IsIncluded())
                    {
                        if (!method.IsSpecialName)
                        {
                            publicType.Add(method.ToMethodDeclaration());
                        }
                        else if (method.IsConstructor)
                        {
                            // The constructor is named after the discovered type.
                            publicType.Add(method.ToConstructorDeclaration(discovered));
                        }
                    }
                }
            }
        }
        static void PopulateMethods(this TypeDefinition discovered, InterfaceDeclaration publicType)
        {
            if (discovered.HasMethods)
            {
                foreach (var method in discovered.Methods)
                {
                    // Only public methods that are not special-name are taken, so accessors of
                    // interface properties and events are left out.
                    if (method.IsInterfaceMethod())
                    {
                        publicType.Add(method.ToMethodDeclaration());
                    }
                }
            }
        }
    }
}
