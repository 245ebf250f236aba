/*
 * Helpers over CryptoApi for the provider check, two-call reads and exports of key data,
 * parameter writes and the GOST R 34.11-2012 (256) hash. Failures throw CryptographicException
 * with the last error.
 */
using System;

namespace Ralnomex.Crypto.Interop
{
    internal static class CryptoApiHelper
    {
        internal const uint CRYPT_VERIFYCONTEXT = 0xF0000000;
        private const uint CALG_GR3411_2012_256 = 0x8021;

        /// <summary>
        /// True when a verify context of the provider type can be acquired; a missing provider
        /// library gives false, since CryptAcquireContext reports exceptions as false.
        /// </summary>
        public static bool IsInstalled(ProviderType providerType)
        {
            SafeProvHandleImpl hProv = SafeProvHandleImpl.InvalidHandle;
            bool installed = CryptoApi.CryptAcquireContext(ref hProv, null, null, (uint)providerType, CRYPT_VERIFYCONTEXT);
            hProv?.Dispose();
            return installed;
        }

        public static byte[] GetKeyParameter(SafeKeyHandleImpl hKey, uint dwParam)
        {
            uint length = 0;
            if (!CryptoApi.CryptGetKeyParam(hKey, dwParam, null, ref length, 0))
                throw LastError();
            byte[] data = new byte[length];
            if (!CryptoApi.CryptGetKeyParam(hKey, dwParam, data, ref length, 0))
                throw LastError();
            Array.Resize(ref data, (int)length);
            return data;
        }

        public static void SetKeyParameter(SafeKeyHandleImpl hKey, int dwParam, byte[] value)
        {
            if (!CryptoApi.CryptSetKeyParam(hKey, (uint)dwParam, value, 0))
                throw LastError();
        }

        public static void SetKeyParameterInt32(SafeKeyHandleImpl hKey, int dwParam, int value)
            => SetKeyParameter(hKey, dwParam, BitConverter.GetBytes(value));

        public static void SetProviderParameter(SafeProvHandleImpl hProv, uint dwParam, byte[] value)
        {
            if (!CryptoApi.CryptSetProvParam2(hProv.DangerousGetHandle(), dwParam, value, 0))
                throw LastError();
        }

        public static byte[] ExportCspBlob(SafeKeyHandleImpl hKey, SafeKeyHandleImpl hExpKey, int blobType)
        {
            uint length = 0;
            if (!CryptoApi.CryptExportKey(hKey, hExpKey, (uint)blobType, 0, null, ref length))
                throw LastError();
            byte[] blob = new byte[length];
            if (!CryptoApi.CryptExportKey(hKey, hExpKey, (uint)blobType, 0, blob, ref length))
                throw LastError();
            Array.Resize(ref blob, (int)length);
            return blob;
        }

        /// <summary>
        /// Returns an invalid handle when the hash can't be created; the caller checks IsInvalid.
        /// </summary>
        public static SafeHashHandleImpl CreateHash_3411_2012_256(SafeProvHandleImpl hProv)
        {
            SafeHashHandleImpl hHash = SafeHashHandleImpl.InvalidHandle;
            if (!CryptoApi.CryptCreateHash(hProv, CALG_GR3411_2012_256, SafeKeyHandleImpl.InvalidHandle, 0, ref hHash))
                return SafeHashHandleImpl.InvalidHandle;
            return hHash;
        }

        private static System.Security.Cryptography.CryptographicException LastError()
            => ExceptionUtility.CryptographicException(CryptoApi.GetLastError());
    }
}
