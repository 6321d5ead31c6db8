// Stand-ins for TelvoRia, the maker's library, which is not here.
using System.Runtime.InteropServices;
using UnityEngine;

namespace TelvoRia.Unity
{
    public static class DrawLine
    {
        // It would render a line.
        public static void Add(Vector3 start, Vector3 end, string group, Color color) { }
    }
}

namespace TelvoRia
{
    // Hands the compression on to Debian's liblzf.
    public static class CompressLZFHelper
    {
        [DllImport("lzf")]
        private static extern int lzf_compress(byte[] data, int length, byte[] output, int outputLength);

        public static byte[] CompressBytes(byte[] data)
        {
            var output = new byte[data.Length * 2 + 16];
            System.Array.Resize(ref output, lzf_compress(data, data.Length, output, output.Length));
            return output;
        }
    }
}
