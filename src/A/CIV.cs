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

        internal static int cv = UDV.S(256);

        internal static int cw = UDV.S(260);

        internal static string Y = DDV.S(1155);

        internal static string O = AIV.uo(DDV.S(1220));

        internal static string W = AIV.uo(DDV.S(1257));

        internal static string J = AIV.uo(DDV.S(1294));

        internal static string P = AIV.uo(DDV.S(1335));
    }
}
