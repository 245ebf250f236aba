/*
 * The native crypto API as the library calls it, one member for each function that CryptoProApi
 * forwards to the provider's exports.
 */
using System;
using System.Text;

namespace Ralnomex.Crypto.Interop
{
    /// <summary>
    /// Most bool members return false on failure and leave the reason for GetLastError, which has
    /// to be read before another native call can overwrite it. The ref length parameters follow a
    /// two-call pattern: a call with a null buffer gets the size needed, then a second call writes
    /// the data and sets the length it actually used.
    /// </summary>
    internal interface INativeApi
    {
        int GetLastError();
        bool CertCloseStore(SafeStore hCertStore, uint dwFlags);
        /// <summary>
        /// Start with IntPtr.Zero and pass the previous result each time. The call releases the
        /// context it is given and returns IntPtr.Zero after the last certificate.
        /// </summary>
        IntPtr CertEnumCertificatesInStore(SafeStore hCertStore, IntPtr pPrevCertContext);
        bool CertDeleteCertificateFromStore(IntPtr pCertContext);
        bool CertGetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, IntPtr pvData, ref uint pcbData);
        bool CertSetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, uint dwFlags, IntPtr pvData);
        /// <summary>
        /// Returns the count of characters written, including the terminating null. With
        /// cchNameString set to 0 it returns the size needed.
        /// </summary>
        uint CertGetNameString(IntPtr pCertContext, uint dwType, uint dwFlags, IntPtr pvTypePara, byte[] pszNameString, uint cchNameString);
        SafeStore PFXImportCertStore(byte[] pfxData, string password, uint dwFlags);
        /// <summary>
        /// The message handle returned here is released with CryptMsgClose. A zero handle means the
        /// call failed.
        /// </summary>
        IntPtr CryptMsgOpenToEncode(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, IntPtr pStreamInfo);
        string AlgOIDToHashAlgOID(SafeProvHandleImpl hProv, string algorithmOID);
        bool CryptMsgClose(IntPtr hCryptMsg);
        /// <summary>
        /// fFinal is true only for the last chunk. After that chunk, the encoded message can be
        /// read through CryptMsgGetParam.
        /// </summary>
        bool CryptMsgUpdate(IntPtr hCryptMsg, IntPtr pbData, uint cbData, bool fFinal);
        bool CryptMsgGetParam(IntPtr hCryptMsg, uint dwParamType, uint dwIndex, IntPtr pvData, ref int pcbData);
        uint CryptMsgCalculateEncodedLength(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, uint cbData);
        SafeStore CertOpenSystemStore(SafeStore hCertStore, string pszStoreName);
        /// <summary>
        /// On success hProv is replaced. IsInstalled starts from InvalidHandle with no container or
        /// provider name and uses CRYPT_VERIFYCONTEXT, so no key container is needed.
        /// </summary>
        bool CryptAcquireContext(ref SafeProvHandleImpl hProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags);
        /// <summary>
        /// pfCallerFreeProvOrNCryptKey reports whether the returned handle is the caller's to
        /// release.
        /// </summary>
        bool CryptAcquireCertificatePrivateKey(IntPtr pCertContext, uint dwFlags, IntPtr pvParameters, ref SafeProvHandleImpl phCryptProvOrNCryptKey, ref uint pdwKeySpec, ref bool pfCallerFreeProvOrNCryptKey);
        bool CertAddCertificateContextToStore(SafeStore hCertStore, IntPtr pCertContext, uint dwAddDisposition, ref IntPtr storeContextPtr);
        /// <summary>
        /// Adds a reference to the provider context, so each such call needs its own
        /// CryptReleaseContext.
        /// </summary>
        bool CryptContextAddRef(IntPtr hProv, byte[] pdwReserved, uint dwFlags);
        bool CryptCreateHash(SafeProvHandleImpl hProv, uint Algid, SafeKeyHandleImpl hKey, uint dwFlags, ref SafeHashHandleImpl phHash);
        bool CryptDecrypt(SafeKeyHandleImpl hKey, SafeHashHandleImpl hHash, bool Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen);
        bool CryptDeriveKey(SafeProvHandleImpl hProv, uint Algid, SafeHashHandleImpl hBaseData, uint dwFlags, ref SafeKeyHandleImpl phKey);
        /// <summary>
        /// This member, CryptDestroyKey and CryptReleaseContext take raw handles. The SafeHandles'
        /// ReleaseHandle calls them with the handle field while the safe handle itself is closing.
        /// </summary>
        bool CryptDestroyHash(IntPtr pHashCtx);
        bool CryptDestroyKey(IntPtr pKeyCtx);
        bool CryptDuplicateKey(IntPtr hKey, byte[] pdwReserved, uint dwFlags, ref SafeKeyHandleImpl phKey);
        bool CryptEncrypt(SafeKeyHandleImpl hKey, SafeHashHandleImpl hHash, bool Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen, uint dwBufLen);
        bool CryptExportKey(SafeKeyHandleImpl hKey, SafeKeyHandleImpl hExpKey, uint dwBlobType, uint dwFlags, byte[] pbData, ref uint pdwDataLen);
        bool CryptGenKey(SafeProvHandleImpl hProv, uint Algid, uint dwFlags, ref SafeKeyHandleImpl phKey);
        bool CryptGetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags);
        bool CryptGetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags);
        bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, byte[] pbData, ref uint dwDataLen, uint dwFlags);
        bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, StringBuilder pbData, ref uint dwDataLen, uint dwFlags);
        bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, long pbData, ref uint dwDataLen, uint dwFlags);
        bool CryptGetUserKey(SafeProvHandleImpl hProv, uint dwKeySpec, ref SafeKeyHandleImpl phUserKey);
        bool CryptHashData(SafeHashHandleImpl hHash, byte[] pbData, uint dwDataLen, uint dwFlags);
        /// <summary>
        /// The pointer overload hashes data that is already pinned or unmanaged, without copying it
        /// into an array.
        /// </summary>
        unsafe bool CryptHashData(SafeHashHandleImpl hHash, byte* pbData, uint dwDataLen, uint dwFlags);
        bool CryptHashSessionKey(SafeHashHandleImpl hHash, SafeKeyHandleImpl hKey, uint dwFlags);
        bool CryptImportKey(SafeProvHandleImpl hCryptProv, byte[] pbData, uint dwDataLen, SafeKeyHandleImpl hPubKey, uint dwFlags, ref SafeKeyHandleImpl phKey);
        bool CryptImportPublicKeyInfo(SafeProvHandleImpl hCryptProv, uint dwCertEncodingType, IntPtr pPublicKeyInfo, ref SafeKeyHandleImpl phKey);
        bool CryptReleaseContext(IntPtr hCryptProv, uint dwFlags);
        bool CryptSetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, uint dwFlags);
        bool CryptSetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, uint dwFlags);
        bool CryptSetProvParam(SafeProvHandleImpl hProv, uint dwParam, IntPtr pbData, uint dwFlags);
        /// <summary>
        /// Takes the raw provider handle. SetProviderParameter passes DangerousGetHandle, which
        /// adds no reference, so the SafeProvHandleImpl has to stay alive until the call returns.
        /// </summary>
        bool CryptSetProvParam2(IntPtr hCryptProv, uint dwParam, byte[] pbData, uint dwFlags);
        /// <summary>
        /// With pbSignature null, pdwSigLen receives the signature size, as in the two-call reads.
        /// </summary>
        bool CryptSignHash(SafeHashHandleImpl hHash, uint dwKeySpec, StringBuilder sDescription, uint dwFlags, byte[] pbSignature, ref uint pdwSigLen);
        bool CryptVerifySignature(SafeHashHandleImpl hHash, byte[] pbSignature, uint pdwSigLen, SafeKeyHandleImpl hPubKey, StringBuilder sDescription, uint dwFlags);
        IntPtr CertCreateCertificateContext(uint dwCertEncodingType, byte[] pCertEncoded, int cbCertEncoded);
    }
}
