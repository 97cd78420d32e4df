/*
 * Checks the visibility of property accessors and builds ObsoleteMarkers for types, events,
 * fields, methods and properties. Every public overload hands its custom attributes to one private
 * scan. The scan looks for ObsoleteAttribute by full name and takes its message when one was
 * given.
 */
using System;
using Mono.Cecil;
using Torvavo.Core.Introspection;
using Mono.Collections.Generic;

namespace Torvavo.Cecil
{
    public static class MonoCecilTypeExtensions
    {
        public static bool HasPublicGetter(this PropertyDefinition property)
        {
            // A property with no getter, or with a getter that is not public, gives false; a
            // protected getter also counts as not public here.
            return property.GetMethod != null && property.GetMethod.IsPublic;
        }

        public static bool HasPublicSetter(this PropertyDefinition property)
        {
            return property.SetMethod != null && property.SetMethod.IsPublic;
        }

        public static ObsoleteMarker BuildObsoleteMarker(this TypeDefinition typeDef)
        {
            return typeDef.CustomAttributes.BuildObsoleteMarker();
        }
        
        public static ObsoleteMarker BuildObsoleteMarker(this EventDefinition eventDef)
        {
            return eventDef.CustomAttributes.BuildObsoleteMarker();
        }
        
        public static ObsoleteMarker BuildObsoleteMarker(this FieldDefinition fieldDef)
        {
            return fieldDef.CustomAttributes.BuildObsoleteMarker();
        }
        
        public static ObsoleteMarker BuildObsoleteMarker(this MethodDefinition methodDef)
        {
            return methodDef.CustomAttributes.BuildObsoleteMarker();
        }
        
        public static ObsoleteMarker BuildObsoleteMarker(this PropertyDefinition propertyDef)
        {
            return propertyDef.CustomAttributes.BuildObsoleteMarker();
        }
        
        static ObsoleteMarker BuildObsoleteMarker(this Collection<CustomAttribute> attributes)
        {
            // Attributes are matched on the full name string System.ObsoleteAttribute, compared
            // with each attribute type's FullName, so no type has to be resolved.
            var obsoleteFullName = typeof(ObsoleteAttribute).ToString();
            
            var hasObsoleteAttribute = false;
            var reason = string.Empty;
            foreach (var attribute in attributes)
            {
                if (attribute.AttributeType.FullName == obsoleteFullName)
                {
                    hasObsoleteAttribute = true;
                    if (attribute.HasConstructorArguments)
                    {
                        // Only the first constructor argument, the message, is used; a bare
                        // [Obsolete] leaves the reason empty.
                        reason = attribute.ConstructorArguments[0].Value.ToString();
                    }
                    // The scan stops at the first match. With no match, the marker is false and
                    // the reason is empty.
                    break;
                }
            }

            return new ObsoleteMarker(hasObsoleteAttribute, reason);
        }
    }
}
