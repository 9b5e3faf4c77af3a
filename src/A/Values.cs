namespace A
{
    internal sealed class HER
    {
        internal static System.IO.MemoryStream S = null;
    }

    internal sealed class GXR
    {
        internal static byte[] S = new byte[0];
    }

    internal sealed class VER
    {
        internal static System.Reflection.Assembly S = null;
    }

    internal sealed class SER
    {
        internal static System.Collections.Generic.List<integradorcoreterminal.Models.Component> S = null;
    }

    internal sealed class BXR
    {
        internal static integradorcoreterminal.Models.TerminalConfig S = null;
    }

    internal sealed class VXR
    {
        internal static string S = string.Empty;
    }
}
