/*
 * Thin static wrappers, one class per framework member, each forwarding its arguments unchanged to
 * one call on strings, symmetric decryption, streams, deflate, monitors, number parsing or the
 * executing assembly. None adds a check or a fallback, so every exception and edge result is the
 * framework's own.
 */
namespace integradorcoreterminal.Infrastructure
{
    // Proxies of library members that ResourceDecryptor calls, one class each, in the style of
    // Proxies.cs.
    internal sealed class VHR
    {
        /// <summary>
        /// IndexOf gives -1 when the character does not occur.
        /// </summary>
        internal static int S(string value, char c) => value.IndexOf(c);
    }

    internal sealed class BZV
    {
        /// <summary>
        /// string.IndexOf(string) compares with the current culture. An empty part gives 0, and a
        /// part that does not occur gives -1.
        /// </summary>
        internal static int S(string value, string part) => value.IndexOf(part);
    }

    internal sealed class XVR
    {
        /// <summary>
        /// Throws ArgumentOutOfRangeException when start plus length runs past the end of value.
        /// </summary>
        internal static string S(string value, int start, int length) => value.Substring(start, length);
    }

    internal sealed class EHR
    {
        internal static char S(string value, int index) => value[index];
    }

    internal sealed class GZV
    {
        /// <summary>
        /// The Key setter checks the length against the algorithm's legal key sizes and throws
        /// CryptographicException on a mismatch, which means 8 bytes for DES.
        /// </summary>
        internal static void S(System.Security.Cryptography.SymmetricAlgorithm algorithm, byte[] key) => algorithm.Key = key;
    }

    internal sealed class MZV
    {
        /// <summary>
        /// The IV must be one block long, 8 bytes for DES, or the setter throws
        /// CryptographicException.
        /// </summary>
        internal static void S(System.Security.Cryptography.SymmetricAlgorithm algorithm, byte[] iv) => algorithm.IV = iv;
    }

    internal sealed class TZV
    {
        /// <summary>
        /// CreateDecryptor uses the Key and IV set at that moment, so GZV and MZV must run before
        /// this call. A later change to them does not reach a transform that already exists.
        /// </summary>
        internal static System.Security.Cryptography.ICryptoTransform S(System.Security.Cryptography.SymmetricAlgorithm algorithm) => algorithm.CreateDecryptor();
    }

    internal sealed class PHR
    {
        /// <summary>
        /// A new DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, with a 64-bit
        /// block and key.
        /// </summary>
        internal static System.Security.Cryptography.DESCryptoServiceProvider S() => new System.Security.Cryptography.DESCryptoServiceProvider();
    }

    internal sealed class WHR
    {
        internal static int S(System.Security.Cryptography.ICryptoTransform transform) => transform.InputBlockSize;
    }

    internal sealed class JHR
    {
        internal static int S(System.Security.Cryptography.ICryptoTransform transform) => transform.OutputBlockSize;
    }

    internal sealed class OHR
    {
        /// <summary>
        /// A decrypting transform with padding can hold back its last block, so the return value,
        /// the count of bytes written, can be smaller than inputCount.
        /// </summary>
        internal static int S(System.Security.Cryptography.ICryptoTransform transform, byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset) => transform.TransformBlock(input, inputOffset, inputCount, output, outputOffset);
    }

    internal sealed class YHR
    {
        /// <summary>
        /// TransformFinalBlock removes the padding and throws CryptographicException when the
        /// padding is invalid.
        /// </summary>
        internal static byte[] S(System.Security.Cryptography.ICryptoTransform transform, byte[] input, int inputOffset, int inputCount) => transform.TransformFinalBlock(input, inputOffset, inputCount);
    }

    internal sealed class WXR
    {
        internal static byte[] S(int length) => new byte[length];
    }

    internal sealed class SHR
    {
        internal static System.IO.MemoryStream S(int capacity) => new System.IO.MemoryStream(capacity);
    }

    internal sealed class CGV
    {
        internal static object S() => new object();
    }

    internal sealed class IHR
    {
        /// <summary>
        /// ReadByte gives -1 at the end of the stream, not an exception.
        /// </summary>
        internal static int S(System.IO.Stream stream) => stream.ReadByte();
    }

    internal sealed class OZV
    {
        /// <summary>
        /// Read may return fewer bytes than count, and 0 only at the end, so callers that need
        /// count bytes have to loop.
        /// </summary>
        internal static int S(System.IO.Stream stream, byte[] buffer, int offset, int count) => stream.Read(buffer, offset, count);
    }

    internal sealed class LMV
    {
        internal static void S(System.IO.Stream stream, byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
    }

    internal sealed class KFR
    {
        internal static long S(System.IO.Stream stream) => stream.Length;
    }

    internal sealed class QHR
    {
        internal static long S(System.IO.Stream stream) => stream.Position;
    }

    internal sealed class HFR
    {
        internal static void S(System.IO.Stream stream, long position) => stream.Position = position;
    }

    internal sealed class AHR
    {
        /// <summary>
        /// Setting a capacity smaller than the stream's length throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void S(System.IO.MemoryStream stream, int capacity) => stream.Capacity = capacity;
    }

    internal sealed class NMV
    {
        /// <summary>
        /// ToArray copies only the bytes up to Length, not the unused part of the buffer.
        /// </summary>
        internal static byte[] S(System.IO.MemoryStream stream) => stream.ToArray();
    }

    internal sealed class XFR
    {
        /// <summary>
        /// The inner stream is closed when this DeflateStream is disposed.
        /// </summary>
        internal static System.IO.Compression.DeflateStream S(System.IO.Stream stream, System.IO.Compression.CompressionMode mode) => new System.IO.Compression.DeflateStream(stream, mode);
    }

    internal sealed class CHR
    {
        internal static void S(object value) => System.Threading.Monitor.Enter(value);
    }

    internal sealed class KHR
    {
        /// <summary>
        /// Exit must pair with an earlier CHR.S on the same object from the same thread, or it
        /// throws SynchronizationLockException.
        /// </summary>
        internal static void S(object value) => System.Threading.Monitor.Exit(value);
    }

    internal sealed class XHR
    {
        /// <summary>
        /// With NumberStyles.HexNumber, "FF" parses to 255. A value that does not fit throws
        /// OverflowException.
        /// </summary>
        internal static long S(string value, System.Globalization.NumberStyles styles) => long.Parse(value, styles);
    }

    internal sealed class HHR
    {
        /// <summary>
        /// The bytes come out in the machine's byte order. Reversing them with FHR.S on a
        /// little-endian machine gives big-endian order.
        /// </summary>
        internal static byte[] S(long value) => System.BitConverter.GetBytes(value);
    }

    internal sealed class FHR
    {
        /// <summary>
        /// Array.Reverse works in place on the array it is given.
        /// </summary>
        internal static void S(System.Array array) => System.Array.Reverse(array);
    }

    internal sealed class TUV
    {
        /// <summary>
        /// Returns the assembly that holds these proxies, because GetExecutingAssembly reports the
        /// assembly of the code that calls it.
        /// </summary>
        internal static System.Reflection.Assembly S() => System.Reflection.Assembly.GetExecutingAssembly();
    }

    internal sealed class RHR
    {
        internal static string S(System.Reflection.Assembly assembly) => assembly.FullName;
    }
}
