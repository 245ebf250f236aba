/*
 * Declares the entry points of the native licence library that CryptoProLicense calls. Callers
 * treat a zero return as success, strings go out as ANSI C strings, and each ref parameter carries
 * a value in and a result out.
 */
using System.Runtime.InteropServices;

namespace Ralnomex.Crypto
{
    class CryptoProLicenseNative
    {
        /// <summary>
        /// The library is loaded on first call, and if it can't be found each call throws
        /// DllNotFoundException, which the IsAvailable checks rely on.
        /// </summary>
        private const string LibCSPLicense = "csplicense";

        // returns unix time when the csp library was installed
        [DllImport(LibCSPLicense, EntryPoint = "get_first_install_date", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetFirstInstallDate([MarshalAs(UnmanagedType.LPStr)] string? productCode, [In, Out] ref long unixTime);

        /// <summary>
        /// CryptoProLicense.Set passes 1 in flags first and 0 on its retry.
        /// </summary>
        [DllImport(LibCSPLicense, EntryPoint = "license_set", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint LicenseSet([MarshalAs(UnmanagedType.LPStr)] string? serialNumber, [MarshalAs(UnmanagedType.LPStr)] string? productCode, uint flags);

        [DllImport(LibCSPLicense, EntryPoint = "license_requirements", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint LicenseRequirements([In, Out] ref uint requirements, uint flags);

        /// <summary>
        /// The caller passes the buffer capacity in snLen and decodes the buffer as ASCII, trimming
        /// trailing NULs.
        /// </summary>
        [DllImport(LibCSPLicense, EntryPoint = "license_get", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint LicenseGet(byte[] sn, [In, Out] ref uint snLen, [MarshalAs(UnmanagedType.LPStr)] string? productCode, uint flags);

        /// <summary>
        /// CryptoProLicense passes null for outSN with a length of zero and reads only the status
        /// outputs.
        /// </summary>
        [DllImport(LibCSPLicense, EntryPoint = "license_check", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint LicenseСheck([MarshalAs(UnmanagedType.LPStr)] string serialNumber, byte[]? outSN, [In, Out] ref uint outSNLen, [In, Out] ref int validity, [In, Out] ref int type, [In, Out] ref int restrictions, [In, Out] ref uint extra, [In, Out] ref int daysToExpire, [In, Out] ref long unixTimeEnd);
    }
}
