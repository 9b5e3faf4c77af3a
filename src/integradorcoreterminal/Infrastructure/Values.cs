/*
 * Two shared static fields: a stream that starts as null and an empty byte array.
 */
namespace integradorcoreterminal.Infrastructure
{
    internal sealed class HER
    {
        internal static System.IO.MemoryStream S = null;
    }

    internal sealed class GXR
    {
        internal static byte[] S = new byte[0];
    }
}
