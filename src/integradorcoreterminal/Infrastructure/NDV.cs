/*
 * Works like MDV, but the token names a constructor. For every static non-public field of the
 * resolved type, S builds a void DynamicMethod whose first argument is a by-reference instance of
 * the constructor's declaring type and whose other arguments are the constructor's parameters. It
 * runs the constructor with Call on that existing instance instead of allocating a new one. Token
 * errors propagate, and fields whose delegate type does not fit are skipped.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace integradorcoreterminal.Infrastructure
{
    internal sealed class NDV
    {
        private static readonly System.ModuleHandle moduleHandle;

        static NDV()
        {
            // moduleHandle is only set when StartupTypeProxy.Handle resolves to a type.
            if (Type.GetTypeFromHandle(StartupTypeProxy.Handle()) != null)
            {
                moduleHandle = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }

        public static void S(int typeToken, int methodToken, int genericTypeToken)
        {
            MethodBase methodBase;
            Type proxyType;
            try
            {
                proxyType = System.Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(typeToken));
                methodBase = genericTypeToken == 0xFFFFFF ? MethodInfo.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken)) : MethodInfo.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken), moduleHandle.ResolveTypeHandle(genericTypeToken));
            }
            catch (System.Exception)
            {
                throw;
            }
            // The cast throws InvalidCastException when methodToken names an ordinary method
            // rather than a constructor, and that exception leaves S.
            ConstructorInfo ConstructorInfo = (ConstructorInfo)methodBase;
            System.Reflection.FieldInfo[] fields = proxyType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField);
            for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
            {
                FieldInfo FieldInfo = fields[fieldIndex];
                try
                {
                    ParameterInfo[] ParametersInfo = ConstructorInfo.GetParameters();
                    // Reserves one slot more than the constructor's parameters, for the instance.
                    // For example, a two-parameter constructor gives 3 and loads arguments 0 to 2.
                    int ParametersCount = ParametersInfo.Length + 1;
                    Type[] ParametersType = new System.Type[ParametersCount];
                    ParametersType[0] = ConstructorInfo.DeclaringType.MakeByRefType();
                    for (int parameterIndex = 1; parameterIndex < ParametersCount; parameterIndex++)
                    {
                        ParametersType[parameterIndex] = ParametersInfo[parameterIndex - 1].ParameterType;
                    }
                    System.Reflection.Emit.DynamicMethod DynamicMethodField = new System.Reflection.Emit.DynamicMethod("", null, ParametersType, proxyType, true);
                    ILGenerator ilGenerator = DynamicMethodField.GetILGenerator();
                    // Always true, since the count includes the instance slot.
                    if (ParametersCount > 0)
                    {
                        ilGenerator.Emit(OpCodes.Ldarg_0);
                    }
                    if (ParametersCount > 1)
                    {
                        ilGenerator.Emit(OpCodes.Ldarg_1);
                    }
                    if (ParametersCount > 2)
                    {
                        ilGenerator.Emit(OpCodes.Ldarg_2);
                    }
                    if (ParametersCount > 3)
                    {
                        ilGenerator.Emit(OpCodes.Ldarg_3);
                    }
                    if (ParametersCount > 4)
                    {
                        for (int argumentIndex = 4; argumentIndex < ParametersCount; argumentIndex++)
                        {
                            ilGenerator.Emit(OpCodes.Ldarg_S, (byte)argumentIndex);
                        }
                    }
                    // Uses Call rather than Newobj, so the constructor runs on the instance passed
                    // by reference and nothing is returned.
                    ilGenerator.Emit(OpCodes.Call, ConstructorInfo);
                    ilGenerator.Emit(OpCodes.Ret);
                    Delegate BaseConstructorDelegate = DynamicMethodField.CreateDelegate(FieldInfo.FieldType);
                    FieldInfo.SetValue(null, BaseConstructorDelegate);
                }
                catch (System.Exception)
                {
                    // A field whose delegate type does not fit is left unset.
                    continue;
                }
            }
        }
    }
}
