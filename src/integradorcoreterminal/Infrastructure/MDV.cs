/*
 * Fills static delegate fields at run time. V resolves a type token and a method token in the
 * executing assembly's first module, then gives every static non-public field of that type a
 * delegate to the method. A static method is bound directly; an instance method is wrapped in a
 * DynamicMethod that takes the instance as its first argument and forwards the rest. Token
 * resolution errors propagate, while a field whose delegate type does not fit is skipped.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace integradorcoreterminal.Infrastructure
{
    internal sealed class MDV
    {
        private static readonly System.ModuleHandle moduleHandle;

        static MDV()
        {
            // The handle is only taken when StartupTypeProxy.Handle resolves to a type; otherwise
            // moduleHandle keeps its default value.
            if (Type.GetTypeFromHandle(StartupTypeProxy.Handle()) != null)
            {
                moduleHandle = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }

        public static void V(int typeToken, int methodToken, int genericTypeToken)
        {
            MethodBase methodBase;
            Type proxyType;
            try
            {
                proxyType = System.Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(typeToken));
                // A genericTypeToken of 0xFFFFFF means no generic context. Any other value is
                // resolved as the declaring type, so a method of a generic type can be looked up.
                methodBase = genericTypeToken == 0xFFFFFF ? MethodInfo.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken)) : MethodInfo.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken), moduleHandle.ResolveTypeHandle(genericTypeToken));
            }
            catch (System.Exception)
            {
                throw;
            }
            MethodInfo targetMethod = (MethodInfo)methodBase;
            // Every static non-public field of the proxy type gets the same target method,
            // converted to that field's own delegate type.
            System.Reflection.FieldInfo[] fields = proxyType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField);
            for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
            {
                FieldInfo FieldInfo = fields[fieldIndex];
                try
                {
                    Delegate Delegate;
                    if (targetMethod.IsStatic)
                    {
                        Delegate = System.Delegate.CreateDelegate(FieldInfo.FieldType, targetMethod);
                    }
                    else
                    {
                        ParameterInfo[] MethodParameters = targetMethod.GetParameters();
                        int MethodParametersCount = MethodParameters.Length + 1;
                        Type[] parameterTypes = new System.Type[MethodParametersCount];
                        // For a struct, the instance arrives by reference so the call works on the
                        // caller's value; for a class, it is typed as the object type from
                        // ObjectTypeProxy.
                        if (targetMethod.DeclaringType.IsValueType)
                        {
                            parameterTypes[0] = targetMethod.DeclaringType.MakeByRefType();
                        }
                        else
                        {
                            parameterTypes[0] = System.Type.GetTypeFromHandle(ObjectTypeProxy.Handle());
                        }
                        for (int parameterIndex = 1; parameterIndex < MethodParametersCount; parameterIndex++)
                        {
                            parameterTypes[parameterIndex] = MethodParameters[parameterIndex - 1].ParameterType;
                        }
                        // The last argument skips visibility checks, so the dynamic method can
                        // call members that would otherwise be out of reach.
                        System.Reflection.Emit.DynamicMethod DynamicMethodField = new System.Reflection.Emit.DynamicMethod("", targetMethod.ReturnType, parameterTypes, proxyType, true);

                        ILGenerator ilGenerator = DynamicMethodField.GetILGenerator();
                        // Pushes every argument in order. For example, an instance method with two
                        // parameters gives a count of 3 and emits Ldarg_0, Ldarg_1, Ldarg_2.
                        // Indexes from 4 use Ldarg_S, whose byte operand caps them at 255.
                        ilGenerator.Emit(OpCodes.Ldarg_0);
                        if (MethodParametersCount > 1)
                        {
                            ilGenerator.Emit(OpCodes.Ldarg_1);
                        }
                        if (MethodParametersCount > 2)
                        {
                            ilGenerator.Emit(OpCodes.Ldarg_2);
                        }
                        if (MethodParametersCount > 3)
                        {
                            ilGenerator.Emit(OpCodes.Ldarg_3);
                        }
                        if (MethodParametersCount > 4)
                        {
                            for (int argumentIndex = 4; argumentIndex < MethodParametersCount; argumentIndex++)
                            {
                                ilGenerator.Emit(OpCodes.Ldarg_S, (byte)argumentIndex);
                            }
                        }
                        // The field's IsFamilyOrAssembly flag selects a virtual call; otherwise
                        // the exact method is called without virtual dispatch.
                        ilGenerator.Emit(FieldInfo.IsFamilyOrAssembly ? OpCodes.Callvirt : OpCodes.Call, targetMethod);
                        ilGenerator.Emit(OpCodes.Ret);
                        Delegate = DynamicMethodField.CreateDelegate(FieldInfo.FieldType);
                    }
                    FieldInfo.SetValue(null, Delegate);
                }
                catch (System.Exception)
                {
                    // A field whose delegate type does not match the method is left unset, and the
                    // loop goes on.
                    continue;
                }
            }
        }
    }
}
