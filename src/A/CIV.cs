namespace A
{
    internal sealed class CIV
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

        internal static int cv = DataResources.ReadInt32(256);

        internal static int cw = DataResources.ReadInt32(260);

        internal static string Y = StringResources.GetString(1155);

        internal static string O = AIV.uo(StringResources.GetString(1220));

        internal static string W = AIV.uo(StringResources.GetString(1257));

        internal static string J = AIV.uo(StringResources.GetString(1294));

        internal static string P = AIV.uo(StringResources.GetString(1335));
    }
}
