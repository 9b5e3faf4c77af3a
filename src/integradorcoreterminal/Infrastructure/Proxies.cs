/*
 * Small stateless static helpers, each wrapping a single language operation. They return a type
 * handle, allocate an array of a given length, return an array's length as nuint, concatenate
 * values, cast with as (null on a type mismatch) or with a direct cast (an exception on mismatch),
 * or reset a TaskAwaiter. Since none keeps state, they can be called in any order from any thread.
 */
namespace integradorcoreterminal.Infrastructure
{
    internal sealed class MulticastDelegateTypeProxy
    {
        internal static System.RuntimeTypeHandle Handle() => typeof(System.MulticastDelegate).TypeHandle;
    }

    internal sealed class StringArrayFactory
    {
        /// <summary>
        /// A negative length throws OverflowException, and zero gives an empty array.
        /// </summary>
        internal static string[] Create(int length) => new string[length];
    }

    internal sealed class StartupTypeProxy
    {
        internal static System.RuntimeTypeHandle Handle() => typeof(integradorcoreterminal.Startup).TypeHandle;
    }

    internal sealed class ObjectTypeProxy
    {
        internal static System.RuntimeTypeHandle Handle() => typeof(object).TypeHandle;
    }

    internal sealed class MethodBaseAsCast
    {
        internal static System.Reflection.MethodBase From(object value) => value as System.Reflection.MethodBase;
    }

    internal sealed class IPAddressArrayLength
    {
        /// <summary>
        /// Array lengths are never negative, so the conversion to nuint cannot wrap. A null array
        /// throws NullReferenceException.
        /// </summary>
        internal static nuint Of(System.Net.IPAddress[] addresses) => (nuint)addresses.Length;
    }

    internal sealed class ParameterInfoArrayLength
    {
        internal static nuint Of(System.Reflection.ParameterInfo[] parameters) => (nuint)parameters.Length;
    }

    internal sealed class StringArrayLength
    {
        internal static nuint Of(string[] values) => (nuint)values.Length;
    }

    internal sealed class ObjectConcat
    {
        /// <summary>
        /// string.Concat treats a null argument as empty, so Join(null, 5) returns "5".
        /// </summary>
        internal static string Join(object first, object second) => string.Concat(first, second);
    }

    internal sealed class TypeAsCast
    {
        internal static System.Type From(object value) => value as System.Type;
    }

    internal sealed class StringConcat4
    {
        /// <summary>
        /// String + also treats null as empty, so Join("a", null, "b", "c") returns "abc".
        /// </summary>
        internal static string Join(string first, string second, string third, string fourth) => first + second + third + fourth;
    }

    internal sealed class HttpWebRequestCast
    {
        /// <summary>
        /// A direct cast throws InvalidCastException for any other type, while null passes through
        /// as null.
        /// </summary>
        internal static System.Net.HttpWebRequest From(object value) => (System.Net.HttpWebRequest)value;
    }

    internal sealed class TypeArrayFactory
    {
        internal static System.Type[] Create(int length) => new System.Type[length];
    }

    internal sealed class TypeArrayLength
    {
        internal static nuint Of(System.Type[] types) => (nuint)types.Length;
    }

    internal sealed class StringTypeProxy
    {
        internal static System.RuntimeTypeHandle Handle() => typeof(string).TypeHandle;
    }

    internal sealed class NetworkInterfaceArrayLength
    {
        internal static nuint Of(System.Net.NetworkInformation.NetworkInterface[] interfaces) => (nuint)interfaces.Length;
    }

    internal sealed class OpCodeArrayFactory
    {
        internal static System.Reflection.Emit.OpCode[] Create(int length) => new System.Reflection.Emit.OpCode[length];
    }

    internal sealed class OpCodeCast
    {
        /// <summary>
        /// Unboxing throws InvalidCastException for a non-OpCode value and NullReferenceException
        /// for null, because OpCode is a value type.
        /// </summary>
        internal static System.Reflection.Emit.OpCode From(object value) => (System.Reflection.Emit.OpCode)value;
    }

    internal sealed class MethodBaseCast
    {
        /// <summary>
        /// Unlike MethodBaseAsCast, this throws InvalidCastException on a mismatch instead of
        /// returning null.
        /// </summary>
        internal static System.Reflection.MethodBase From(object value) => (System.Reflection.MethodBase)value;
    }

    internal sealed class ByteArrayLength
    {
        internal static nuint Of(byte[] bytes) => (nuint)bytes.Length;
    }

    internal sealed class ConstructorInfoAsCast
    {
        internal static System.Reflection.ConstructorInfo From(object value) => value as System.Reflection.ConstructorInfo;
    }

    internal sealed class HttpWebResponseCast
    {
        internal static System.Net.HttpWebResponse From(object value) => (System.Net.HttpWebResponse)value;
    }

    internal sealed class FieldInfoArrayLength
    {
        internal static nuint Of(System.Reflection.FieldInfo[] fields) => (nuint)fields.Length;
    }

    internal sealed class TaskAwaiterReset
    {
        internal static void Clear(ref System.Runtime.CompilerServices.TaskAwaiter awaiter)
        {
            // Assigning default clears the awaiter's reference to its task.
            awaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
        }
    }

    internal sealed class AssemblyArrayLength
    {
        internal static nuint Of(System.Reflection.Assembly[] assemblies) => (nuint)assemblies.Length;
    }

    internal sealed class ObjectArrayTypeProxy
    {
        internal static System.RuntimeTypeHandle Handle() => typeof(object[]).TypeHandle;
    }
}
