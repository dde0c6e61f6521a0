// Stand-in for the program's hidden string table (N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp,
// StringTable and SlwGlrVex). The real table holds the program's text in a hidden form; this
// stand-in holds no text and decodes nothing: every string is a marker made from its id alone,
// "." plus the decimal id, or "." plus the method's own name.
using System.Globalization;
using System.Runtime.CompilerServices;

namespace N8th7T5Eqvh9nMkNN8
{
    public static class mlH4oH89fSnOI1K4Wp
    {
        public static string oIp2h2Krio(int id)
        {
            return "." + id.ToString(CultureInfo.InvariantCulture);
        }
    }
}

// Stand-in for obfuscated code outside the program's files, called once when a database is
// opened; nothing reads its result. It hands the path back.
namespace y1Nhm8dvDaLFrGQGpW
{
    public static class fihFcoUvwmp9IX1GPd
    {
        public static void uV8NNSqOGV(string path, out string result)
        {
            result = path;
        }
    }
}

namespace qualeMex
{
    internal static class StringTable
    {
        public static string Get(int id)
        {
            return N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(id);
        }
    }

    internal static class SlwGlrVex
    {
        private static string Marker([CallerMemberName] string name = "")
        {
            return "." + name;
        }

        public static string IyBpr8H5D() { return Marker(); }
        public static string KmMp3CSvA() { return Marker(); }
        public static string MF7pJRrKE() { return Marker(); }
        public static string MOGp9tqr2() { return Marker(); }
        public static string PYMpwhAea() { return Marker(); }
        public static string QKOpeU84m() { return Marker(); }
        public static string SGptJsZLv() { return Marker(); }
        public static string SwapNOsM7() { return Marker(); }
        public static string TU2pBt9tO() { return Marker(); }
        public static string TmjpRykeL() { return Marker(); }
        public static string UCS_INBOX_FILE_FIX() { return Marker(); }
        public static string UCS_OUTBOX_FILE_FIX() { return Marker(); }
        public static string Uc0nA4Yxn() { return Marker(); }
        public static string VqSpwu311() { return Marker(); }
        public static string VrUpR5x3L() { return Marker(); }
        public static string WThpt1XVh() { return Marker(); }
        public static string XEcpzYT8k() { return Marker(); }
        public static string Zc3praFtP() { return Marker(); }
        public static string b0apOied7() { return Marker(); }
        public static string c2xpuXfZr() { return Marker(); }
        public static string f0pp3outy() { return Marker(); }
        public static string i7hpmVsUf() { return Marker(); }
        public static string k7Ypb9kFO() { return Marker(); }
        public static string mMdpTS7i6() { return Marker(); }
        public static string mqHpXiMca() { return Marker(); }
        public static string n484KqQum() { return Marker(); }
        public static string qg0pgaEzX() { return Marker(); }
        public static string wU1pAdVgF() { return Marker(); }
        public static string z5sp48krK() { return Marker(); }
    }
}
