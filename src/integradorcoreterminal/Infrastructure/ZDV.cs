/*
 * Creates objects through delegates. S resolves a type token and a constructor token, then gives
 * every static non-public field of that type a delegate to a DynamicMethod. That method takes
 * exactly the constructor's parameters, creates a new instance with Newobj and returns it. Token
 * errors propagate; fields whose delegate type does not match are skipped.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace integradorcoreterminal.Infrastructure
{
    internal sealed class ZDV
    {
        private static readonly System.ModuleHandle moduleHandle;

        static ZDV()
        {
            // moduleHandle is only set when StartupTypeProxy.Handle resolves to a type; otherwise
            // token resolution in S has no valid module to work from.
            if (Type.GetTypeFromHandle(StartupTypeProxy.Handle()) != null)
            {
                moduleHandle = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }

        public static void S(int typeToken, int methodToken, int genericTypeToken)
        {
            MethodBase methodBase;
            Type declaringType;
            try
            {
                declaringType = System.Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(typeToken));
                // A genericTypeToken of 0xFFFFFF means no generic context; any other value is
                // resolved as the generic declaring type for the constructor lookup.
                methodBase = genericTypeToken == 0xFFFFFF ? MethodInfo.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken)) : MethodInfo.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken), moduleHandle.ResolveTypeHandle(genericTypeToken));
            }
            catch (System.Exception)
            {
                throw;
            }
            ConstructorInfo ConstructorInfo = (ConstructorInfo)methodBase;
            System.Reflection.FieldInfo[] fields = declaringType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField);
            for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
            {
                FieldInfo FieldInfo = fields[fieldIndex];
                try
                {
                    ParameterInfo[] ParametersInfo = ConstructorInfo.GetParameters();
                    // There is no extra instance slot here, because Newobj allocates the object; a
                    // parameterless constructor emits no loads at all.
                    int ParametersCount = ParametersInfo.Length;
                    Type[] ParametersType = new System.Type[ParametersCount];
                    for (int parameterIndex = 0; parameterIndex < ParametersCount; parameterIndex++)
                    {
                        ParametersType[parameterIndex] = ParametersInfo[parameterIndex].ParameterType;
                    }
                    // Returns the declaring type, so a field's delegate type must fit that return
                    // type for CreateDelegate to succeed.
                    System.Reflection.Emit.DynamicMethod DynamicMethodField = new System.Reflection.Emit.DynamicMethod("", ConstructorInfo.DeclaringType, ParametersType, declaringType, true);
                    ILGenerator ILGeneratorField = DynamicMethodField.GetILGenerator();
                    if (ParametersCount > 0)
                    {
                        ILGeneratorField.Emit(OpCodes.Ldarg_0);
                    }
                    if (ParametersCount > 1)
                    {
                        ILGeneratorField.Emit(OpCodes.Ldarg_1);
                    }
                    if (ParametersCount > 2)
                    {
                        ILGeneratorField.Emit(OpCodes.Ldarg_2);
                    }
                    if (ParametersCount > 3)
                    {
                        ILGeneratorField.Emit(OpCodes.Ldarg_3);
                    }
                    if (ParametersCount > 4)
                    {
                        for (int argumentIndex = 4; argumentIndex < ParametersCount; argumentIndex++)
                        {
                            // Ldarg_S takes a byte, so indexes run only up to 255.
                            ILGeneratorField.Emit(OpCodes.Ldarg_S, (byte)argumentIndex);
                        }
                    }
                    ILGeneratorField.Emit(OpCodes.Newobj, ConstructorInfo);
                    ILGeneratorField.Emit(OpCodes.Ret);
                    Delegate ConstructorDelegate = DynamicMethodField.CreateDelegate(FieldInfo.FieldType);
                    FieldInfo.SetValue(null, ConstructorDelegate);
                }
                catch (System.Exception)
                {
                    // A field whose delegate type does not fit is left unset, and the loop moves
                    // to the next field.
                    continue;
                }
            }
        }
    }
}
