/*
 * Tests a type's attribute flags to recognise a nested class of one particular shape.
 */
using System;
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon
{
    public static class TypeEx
    {
        public static bool IsClosureForLambdaCallingStaticMethodsOnly(this Type type)
        {
            const TypeAttributes closureAttrs = TypeAttributes.Public | TypeAttributes.NestedPublic | TypeAttributes.Sealed | TypeAttributes.BeforeFieldInit;
            // True only for a nested type whose attributes include every bit of the four flags,
            // whatever other bits it has.
            return (type.Attributes & closureAttrs) == closureAttrs && type.IsNested;
        }
    }
}
