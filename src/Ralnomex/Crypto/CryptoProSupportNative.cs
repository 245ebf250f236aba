/*
 * Declares the two native support functions that read and write an integer setting at a
 * registry-style path and return a status that CryptoProSupport compares with
 * ERROR_FILE_NOT_FOUND.
 */
using System.Runtime.InteropServices;

namespace Ralnomex.Crypto
{
    class CryptoProSupportNative
    {
        private const string LibCSPSupport = "rdrsup";

        [DllImport(LibCSPSupport, EntryPoint = "support_registry_get_long", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegistryGetLong([MarshalAs(UnmanagedType.LPStr)] string path, [In, Out] ref int dest);
        [DllImport(LibCSPSupport, EntryPoint = "support_registry_put_long", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegistrySetLong([MarshalAs(UnmanagedType.LPStr)] string path, [In] int src);
    }
}
