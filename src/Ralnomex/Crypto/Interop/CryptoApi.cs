/*
 * Static entry to the native crypto API: forwards each call to the one INativeApi made on first
 * use (CryptoProApi). Setting it up also registers the code pages, so that container names can
 * be decoded as code page 1251.
 */
using System;
using System.Text;

namespace Ralnomex.Crypto.Interop
{
    /// <summary>
    /// Each method only forwards to the same-named INativeApi method with its arguments unchanged.
    /// The first call of any of them builds the CryptoProApi.
    /// </summary>
    internal static class CryptoApi
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first calls still run the factory
        /// once, registering the encodings and creating one CryptoProApi. If the factory throws,
        /// that exception is cached and rethrown by every later call.
        /// </summary>
        private static readonly Lazy<INativeApi> _api = new Lazy<INativeApi>(() =>
        {
            // Runs before the API is built, so encodings outside the core set are already
            // registered when the first native call returns a name.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return new CryptoProApi();
        });

        private static INativeApi Api => _api.Value;

        /// <summary>
        /// The error is the one left by the last native call, so read it right after the failing
        /// call, before any other CryptoApi call.
        /// </summary>
        public static int GetLastError() => Api.GetLastError();

        /// <summary>
        /// Unlike the raw CryptoProNative declarations, these signatures take managed byte arrays
        /// and strings. Turning them into blobs and wide strings is left to the INativeApi.
        /// </summary>
        public static SafeStore PFXImportCertStore(byte[] pfxData, string password, uint dwFlags)
            => Api.PFXImportCertStore(pfxData, password, dwFlags);

        public static bool CryptAcquireContext(ref SafeProvHandleImpl hProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags)
            => Api.CryptAcquireContext(ref hProv, pszContainer, pszProvider, dwProvType, dwFlags);

        /// <summary>
        /// Takes the bare handle value; every acquired or add-referenced context needs one release.
        /// </summary>
        public static bool CryptReleaseContext(IntPtr hCryptProv, uint dwFlags) => Api.CryptReleaseContext(hCryptProv, dwFlags);

        public static bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, byte[] pbData, ref uint dwDataLen, uint dwFlags)
            => Api.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);

        public static bool CryptSetProvParam(SafeProvHandleImpl hProv, uint dwParam, IntPtr pbData, uint dwFlags)
            => Api.CryptSetProvParam(hProv, dwParam, pbData, dwFlags);

        /// <summary>
        /// CryptoProNative binds CryptSetProvParam2 to the same native export as CryptSetProvParam;
        /// here it keeps its own name.
        /// </summary>
        public static bool CryptSetProvParam2(IntPtr hCryptProv, uint dwParam, byte[] pbData, uint dwFlags)
            => Api.CryptSetProvParam2(hCryptProv, dwParam, pbData, dwFlags);

        public static bool CryptGetUserKey(SafeProvHandleImpl hProv, uint dwKeySpec, ref SafeKeyHandleImpl phUserKey)
            => Api.CryptGetUserKey(hProv, dwKeySpec, ref phUserKey);

        public static bool CryptGenKey(SafeProvHandleImpl hProv, uint Algid, uint dwFlags, ref SafeKeyHandleImpl phKey)
            => Api.CryptGenKey(hProv, Algid, dwFlags, ref phKey);

        public static bool CryptGetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags)
            => Api.CryptGetKeyParam(hKey, dwParam, pbData, ref pdwDataLen, dwFlags);

        public static bool CryptSetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, uint dwFlags)
            => Api.CryptSetKeyParam(hKey, dwParam, pbData, dwFlags);

        public static bool CryptExportKey(SafeKeyHandleImpl hKey, SafeKeyHandleImpl hExpKey, uint dwBlobType, uint dwFlags, byte[] pbData, ref uint pdwDataLen)
            => Api.CryptExportKey(hKey, hExpKey, dwBlobType, dwFlags, pbData, ref pdwDataLen);

        public static bool CryptImportKey(SafeProvHandleImpl hCryptProv, byte[] pbData, uint dwDataLen, SafeKeyHandleImpl hPubKey, uint dwFlags, ref SafeKeyHandleImpl phKey)
            => Api.CryptImportKey(hCryptProv, pbData, dwDataLen, hPubKey, dwFlags, ref phKey);

        public static bool CryptDestroyKey(IntPtr pKeyCtx) => Api.CryptDestroyKey(pKeyCtx);

        public static bool CryptCreateHash(SafeProvHandleImpl hProv, uint Algid, SafeKeyHandleImpl hKey, uint dwFlags, ref SafeHashHandleImpl phHash)
            => Api.CryptCreateHash(hProv, Algid, hKey, dwFlags, ref phHash);

        public static bool CryptDestroyHash(IntPtr pHashCtx) => Api.CryptDestroyHash(pHashCtx);

        /// <summary>
        /// The description is a StringBuilder here while the native declaration takes a pointer, so
        /// the conversion happens inside the INativeApi.
        /// </summary>
        public static bool CryptSignHash(SafeHashHandleImpl hHash, uint dwKeySpec, StringBuilder sDescription, uint dwFlags, byte[] pbSignature, ref uint pdwSigLen)
            => Api.CryptSignHash(hHash, dwKeySpec, sDescription, dwFlags, pbSignature, ref pdwSigLen);

        public static SafeStore CertOpenSystemStore(SafeStore hCertStore, string pszStoreName)
            => Api.CertOpenSystemStore(hCertStore, pszStoreName);

        public static bool CertCloseStore(SafeStore hCertStore, uint dwFlags) => Api.CertCloseStore(hCertStore, dwFlags);

        /// <summary>
        /// The same enumeration rule as the native call applies: start from IntPtr.Zero, pass each
        /// result back, and stop at IntPtr.Zero.
        /// </summary>
        public static IntPtr CertEnumCertificatesInStore(SafeStore hCertStore, IntPtr pPrevCertContext)
            => Api.CertEnumCertificatesInStore(hCertStore, pPrevCertContext);

        public static bool CertAddCertificateContextToStore(SafeStore hCertStore, IntPtr pCertContext, uint dwAddDisposition, ref IntPtr storeContextPtr)
            => Api.CertAddCertificateContextToStore(hCertStore, pCertContext, dwAddDisposition, ref storeContextPtr);

        public static bool CertDeleteCertificateFromStore(IntPtr pCertContext) => Api.CertDeleteCertificateFromStore(pCertContext);

        public static bool CertSetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, uint dwFlags, IntPtr pvData)
            => Api.CertSetCertificateContextProperty(pCertContext, dwPropId, dwFlags, pvData);

        /// <summary>
        /// When pfCallerFreeProvOrNCryptKey comes back true, the caller must release the provider
        /// handle it got.
        /// </summary>
        public static bool CryptAcquireCertificatePrivateKey(IntPtr pCertContext, uint dwFlags, IntPtr pvParameters, ref SafeProvHandleImpl phCryptProvOrNCryptKey, ref uint pdwKeySpec, ref bool pfCallerFreeProvOrNCryptKey)
            => Api.CryptAcquireCertificatePrivateKey(pCertContext, dwFlags, pvParameters, ref phCryptProvOrNCryptKey, ref pdwKeySpec, ref pfCallerFreeProvOrNCryptKey);

        /// <summary>
        /// The returned context must be freed by the caller; IntPtr.Zero means the encoded
        /// certificate could not be parsed.
        /// </summary>
        public static IntPtr CertCreateCertificateContext(uint dwCertEncodingType, byte[] pCertEncoded, int cbCertEncoded)
            => Api.CertCreateCertificateContext(dwCertEncodingType, pCertEncoded, cbCertEncoded);

        public static string AlgOIDToHashAlgOID(SafeProvHandleImpl hProv, string algorithmOID) => Api.AlgOIDToHashAlgOID(hProv, algorithmOID);

        /// <summary>
        /// Encoding a message uses these calls in order: open to encode, update with fFinal true on
        /// the last chunk, read the result with CryptMsgGetParam, then close the handle in every
        /// case.
        /// </summary>
        public static IntPtr CryptMsgOpenToEncode(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, IntPtr pStreamInfo)
            => Api.CryptMsgOpenToEncode(dwMsgEncodingType, dwFlags, dwMsgType, pvMsgEncodeInfo, pszInnerContentObjID, pStreamInfo);

        public static bool CryptMsgUpdate(IntPtr hCryptMsg, IntPtr pbData, uint cbData, bool fFinal) => Api.CryptMsgUpdate(hCryptMsg, pbData, cbData, fFinal);

        public static bool CryptMsgGetParam(IntPtr hCryptMsg, uint dwParamType, uint dwIndex, IntPtr pvData, ref int pcbData)
            => Api.CryptMsgGetParam(hCryptMsg, dwParamType, dwIndex, pvData, ref pcbData);

        public static bool CryptMsgClose(IntPtr hCryptMsg) => Api.CryptMsgClose(hCryptMsg);
    }
}
