/*
 * Builds an event handler delegate at run time through a DynamicMethod. Its first parameter is the
 * invoker's runtime type and the rest are the event's own parameters. The body copies the event
 * arguments into an object array, then calls methodToInvoke with that array and the invoker pushed
 * in that order, discarding the result.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace GALVETIX.Watch.UI.WPF.Framework.AttachedCommandBehavior
{
    public static class EventHandlerGenerator
    {
        public static Delegate CreateDelegate(Type eventHandlerType, MethodInfo methodToInvoke, object methodInvoker)
        {
            MethodInfo invokeInfo = eventHandlerType.GetMethod("Invoke");
            // Only handlers whose Invoke returns void are accepted; any other delegate type throws
            // before IL is emitted.
            if (invokeInfo.ReturnParameter.ParameterType != typeof(void))
            {
                throw new ApplicationException("Delegate has a return type. This only supprts event handlers that are void");
            }

            ParameterInfo[] paramInfo = invokeInfo.GetParameters();

            // For EventHandler(object sender, EventArgs e), parmTypes becomes [invoker type,
            // object, EventArgs].
            Type[] parmTypes = new Type[paramInfo.Length + 1];

            parmTypes[0] = methodInvoker.GetType();
            for (int i = 0; i < paramInfo.Length; i++)
            {
                parmTypes[i + 1] = paramInfo[i].ParameterType;
            }

            DynamicMethod handler = new DynamicMethod("", null, parmTypes, typeof(EventHandlerGenerator));

            ILGenerator generator = handler.GetILGenerator();

            LocalBuilder local = generator.DeclareLocal(typeof(object[]));

            // The array holds one slot per event argument plus one. With two event arguments its
            // length is 3, slots 1 and 2 get sender and e, and slot 0 stays null.
            generator.Emit(OpCodes.Ldc_I4, paramInfo.Length + 1);
            generator.Emit(OpCodes.Newarr, typeof(object));
            generator.Emit(OpCodes.Stloc, local);

            for (int i = 1; i < paramInfo.Length + 1; i++)
            {
                generator.Emit(OpCodes.Ldloc, local);
                generator.Emit(OpCodes.Ldc_I4, i);
                generator.Emit(OpCodes.Ldarg, i);
                generator.Emit(OpCodes.Stelem_Ref);
            }

            //Invoke Method on Invoker
            generator.Emit(OpCodes.Ldloc, local);
            generator.Emit(OpCodes.Ldarg_0);

            generator.EmitCall(OpCodes.Call, methodToInvoke, null);
            generator.Emit(OpCodes.Pop);

            generator.Emit(OpCodes.Ret);

            // Binding methodInvoker as the first argument closes the delegate over it, so the
            // result has exactly eventHandlerType's signature.
            return handler.CreateDelegate(eventHandlerType, methodInvoker);
        }
    }

}
