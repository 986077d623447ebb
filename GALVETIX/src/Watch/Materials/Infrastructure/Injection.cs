using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GALVETIX.Watch.Materials.Infrastructure
{
    /// <summary>
    /// Reaches into classes that do not expose what is needed: reads and writes their private
    /// fields by name, and puts the body of one method in place of another's.
    /// </summary>
    public static class Injection
    {
        private const BindingFlags C_FIELD_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private const BindingFlags C_METHOD_FLAGS = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The value of the instance field fieldName that type declares.
        /// </summary>
        public static object GetInstanceField(Type type, object instance, string fieldName)
        {
            return GetField(type, fieldName).GetValue(instance);
        }

        public static void SetInstanceField(Type type, string fieldName, object instance, object value)
        {
            GetField(type, fieldName).SetValue(instance, value);
        }

        /// <summary>
        /// From now on a call of targetType.targetMethod runs injectionType.injectionMethod, which
        /// must take the same parameters. Both methods are compiled first, and the target's entry
        /// in its method descriptor is set to the compiled code of the injection (.NET Framework).
        /// </summary>
        public static void Install(Type targetType, string targetMethod, Type injectionType, string injectionMethod)
        {
            var target = GetMethod(targetType, targetMethod);
            var injection = GetMethod(injectionType, injectionMethod);

            RuntimeHelpers.PrepareMethod(target.MethodHandle);
            RuntimeHelpers.PrepareMethod(injection.MethodHandle);

            // The code address sits 8 bytes into the method descriptor, a pointer wide.
            var injectionSlot = injection.MethodHandle.Value + 8;
            var targetSlot = target.MethodHandle.Value + 8;
            Marshal.WriteIntPtr(targetSlot, Marshal.ReadIntPtr(injectionSlot));
        }

        private static FieldInfo GetField(Type type, string fieldName)
        {
            return type.GetField(fieldName, C_FIELD_FLAGS)
                   ?? throw new MissingFieldException(type.FullName, fieldName);
        }

        private static MethodInfo GetMethod(Type type, string methodName)
        {
            return type.GetMethod(methodName, C_METHOD_FLAGS)
                   ?? throw new MissingMethodException(type.FullName, methodName);
        }
    }
}
