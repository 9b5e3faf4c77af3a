/*
 * Holds process-wide settings that are read once, when the class is first used. ServerPort and
 * TerminalPort come from DataResources, and the path fields are built with
 * Helpers.ProgramFolderPath from names in StringResources.
 */
namespace integradorcoreterminal.Infrastructure
{
    internal sealed class Constants
    {
        internal static string S;

        internal static string V;

        internal static string R;

        internal static string F;

        internal static string H;

        internal static string X;

        internal static string E;

        internal static string K;

        internal static string Q;

        internal static string I;

        internal static string U;

        internal static string G;

        internal static string M;

        internal static string Z;

        internal static string N;

        internal static string T;

        internal static string L;

        /// <summary>
        /// Used by BootStrap for both listeners, the UDP broadcast and every TCP connection to the
        /// server.
        /// </summary>
        internal static int ServerPort = DataResources.ReadInt32(256);

        internal static int TerminalPort = DataResources.ReadInt32(260);

        internal static string Y = StringResources.GetString(1155);

        /// <summary>
        /// Resolved once at class initialization, as a path under the program folder.
        /// </summary>
        internal static string TerminalConfigPath = Helpers.ProgramFolderPath(StringResources.GetString(1220));

        internal static string W = Helpers.ProgramFolderPath(StringResources.GetString(1257));

        internal static string J = Helpers.ProgramFolderPath(StringResources.GetString(1294));

        internal static string P = Helpers.ProgramFolderPath(StringResources.GetString(1335));
    }
}
