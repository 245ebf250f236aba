/*
 * Declares the CryptoPro CSP exports that CryptoProApi calls. CSP functions live in capi10 and
 * certificate, store, PFX and message functions in capi20. Strings passed as IntPtr are
 * null-terminated UTF-32 (wchar_t), so those entry points are the W forms; string parameters go
 * out as ANSI C strings.
 */
using Ralnomex.Crypto.Interop;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralnomex.Crypto.Base
{
    /// <summary>
    /// Every method is a raw P/Invoke. Failure comes back as false, IntPtr.Zero or an invalid
    /// handle, and the cause is read afterwards with GetLastError or CSP_GetLastError, both from
    /// capi10.
    /// </summary>
    class CryptoProNative
    {
        /// <summary>
        /// Library names carry no prefix or extension. The runtime's native library probing adds
        /// the platform's naming, so capi10 can resolve to libcapi10.so on Linux and Android.
        /// </summary>
        private const string LibCapi10 = "capi10";
        private const string LibCapi20 = "capi20";

        [DllImport(LibCapi10, EntryPoint = "GetLastError")]
        public static extern int GetLastError();
        [DllImport(LibCapi10, EntryPoint = "CSP_GetLastError")]
        public static extern int CSP_GetLastError();
        [DllImport(LibCapi20, EntryPoint = "CertCloseStore")]
        public static extern bool CertCloseStore(SafeStore hCertStore, uint dwFlags);
        /// <summary>
        /// Enumeration starts with IntPtr.Zero as the previous context and feeds each result back
        /// in; a result of IntPtr.Zero ends it. The previous context passed in is released by the
        /// call, so it must not be freed again.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CertEnumCertificatesInStore")]
        public static extern IntPtr CertEnumCertificatesInStore(SafeStore hCertStore, IntPtr pPrevCertContext);
        [DllImport(LibCapi20, EntryPoint = "CertDeleteCertificateFromStore")]
        public static extern bool CertDeleteCertificateFromStore(IntPtr pCertContext);
        /// <summary>
        /// Call first with pvData set to IntPtr.Zero to get the needed size in pcbData, then again
        /// with a buffer of that size.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CertGetCertificateContextProperty")]
        public static extern bool CertGetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, IntPtr pvData, ref uint pcbData);
        [DllImport(LibCapi20, EntryPoint = "CertSetCertificateContextProperty")]
        public static extern bool CertSetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, uint dwFlags, IntPtr pvData);
        /// <summary>
        /// The A form fills the byte[] buffer with an ANSI name. cchNameString is the buffer
        /// length, and the return counts the characters written including the terminating null, so
        /// 1 means an empty name.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CertGetNameStringA")]
        public static extern uint CertGetNameString(IntPtr pCertContext, uint dwType, uint dwFlags, IntPtr pvTypePara, byte[] pszNameString, uint cchNameString);
        /// <summary>
        /// The DATA_BLOB points at the PFX bytes, which must stay pinned until the call returns.
        /// The password is a raw pointer, so its wide-string form is built by the caller.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "PFXImportCertStore")]
        public static extern SafeStore PFXImportCertStore(ref DATA_BLOB pPFX, IntPtr szPassword, uint dwFlags);
        /// <summary>
        /// Returns a message handle that must be closed with CryptMsgClose; IntPtr.Zero means
        /// failure.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CryptMsgOpenToEncode")]
        public static extern IntPtr CryptMsgOpenToEncode(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, IntPtr pStreamInfo);
        [DllImport(LibCapi20, EntryPoint = "AlgOIDToHashAlgOID")]
        public static extern string AlgOIDToHashAlgOID(SafeProvHandleImpl hProv, string algorithmOID);
        [DllImport(LibCapi20, EntryPoint = "CryptMsgClose")]
        public static extern bool CryptMsgClose(IntPtr hCryptMsg);
        /// <summary>
        /// Data may be fed in several calls, and fFinal must be true on the last one. After that,
        /// the encoded message can be read with CryptMsgGetParam.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CryptMsgUpdate")]
        public static extern bool CryptMsgUpdate(IntPtr hCryptMsg, IntPtr pbData, uint cbData, bool fFinal);
        /// <summary>
        /// pcbData is an int here, unlike the uint sizes elsewhere. The usual pattern is a size
        /// query with pvData set to IntPtr.Zero, then the real read.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CryptMsgGetParam")]
        public static extern bool CryptMsgGetParam(IntPtr hCryptMsg, uint dwParamType, uint dwIndex, IntPtr pvData, ref int pcbData);
        /// <summary>
        /// Returns the maximum encoded length of the message, or 0 on failure, so a buffer can be
        /// sized before encoding.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CryptMsgCalculateEncodedLength")]
        public static extern uint CryptMsgCalculateEncodedLength(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, uint cbData);
        [DllImport(LibCapi20, EntryPoint = "CertOpenSystemStoreA")]
        public static extern SafeStore CertOpenSystemStore(SafeStore hCertStore, string pszStoreName);
        /// <summary>
        /// hProv is filled on success. The container and provider names are pointers, so the caller
        /// chooses their encoding and lifetime.
        /// </summary>
        [DllImport(LibCapi10, EntryPoint = "CryptAcquireContextW")]
        public static extern bool CryptAcquireContext(ref SafeProvHandleImpl hProv, IntPtr pszContainer, IntPtr pszProvider, uint dwProvType, uint dwFlags);
        /// <summary>
        /// pfCallerFreeProvOrNCryptKey reports whether the caller must release the returned
        /// provider. pdwKeySpec says which key pair of the container belongs to the certificate.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CryptAcquireCertificatePrivateKey")]
        public static extern bool CryptAcquireCertificatePrivateKey(IntPtr pCertContext, uint dwFlags, IntPtr pvParameters, ref SafeProvHandleImpl phCryptProvOrNCryptKey, ref uint pdwKeySpec, ref bool pfCallerFreeProvOrNCryptKey);
        /// <summary>
        /// storeContextPtr receives the copy added to the store, which the caller frees separately
        /// from pCertContext.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CertAddCertificateContextToStore")]
        public static extern bool CertAddCertificateContextToStore(SafeStore hCertStore, IntPtr pCertContext, uint dwAddDisposition, ref IntPtr storeContextPtr);
        /// <summary>
        /// Adds a reference to a provider handle, so each call needs a matching
        /// CryptReleaseContext. pdwReserved must be null and dwFlags zero.
        /// </summary>
        [DllImport(LibCapi10, EntryPoint = "CryptContextAddRef")]
        public static extern bool CryptContextAddRef(IntPtr hProv, byte[] pdwReserved, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptCreateHash")]
        public static extern bool CryptCreateHash(SafeProvHandleImpl hProv, uint Algid, SafeKeyHandleImpl hKey, uint dwFlags, ref SafeHashHandleImpl phHash);
        [DllImport(LibCapi10, EntryPoint = "CryptDecrypt")]
        public static extern bool CryptDecrypt(SafeKeyHandleImpl hKey, SafeHashHandleImpl hHash, bool Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen);
        [DllImport(LibCapi10, EntryPoint = "CryptDeriveKey")]
        public static extern bool CryptDeriveKey(SafeProvHandleImpl hProv, uint Algid, SafeHashHandleImpl hBaseData, uint dwFlags, ref SafeKeyHandleImpl phKey);
        [DllImport(LibCapi10, EntryPoint = "CryptDestroyHash")]
        public static extern bool CryptDestroyHash(IntPtr pHashCtx);
        [DllImport(LibCapi10, EntryPoint = "CryptDestroyKey")]
        public static extern bool CryptDestroyKey(IntPtr pKeyCtx);
        [DllImport(LibCapi10, EntryPoint = "CryptDuplicateKey")]
        public static extern bool CryptDuplicateKey(IntPtr hKey, byte[] pdwReserved, uint dwFlags, ref SafeKeyHandleImpl phKey);
        [DllImport(LibCapi10, EntryPoint = "CryptEncrypt")]
        public static extern bool CryptEncrypt(SafeKeyHandleImpl hKey, SafeHashHandleImpl hHash, bool Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen, uint dwBufLen);
        [DllImport(LibCapi10, EntryPoint = "CryptExportKey")]
        public static extern bool CryptExportKey(SafeKeyHandleImpl hKey, SafeKeyHandleImpl hExpKey, uint dwBlobType, uint dwFlags, byte[] pbData, ref uint pdwDataLen);
        [DllImport(LibCapi10, EntryPoint = "CryptGenKey")]
        public static extern bool CryptGenKey(SafeProvHandleImpl hProv, uint Algid, uint dwFlags, ref SafeKeyHandleImpl phKey);
        [DllImport(LibCapi10, EntryPoint = "CryptGetHashParam")]
        public static extern bool CryptGetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptGetKeyParam")]
        public static extern bool CryptGetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags);
        /// <summary>
        /// Three overloads bind the same CryptGetProvParam export and differ only in how pbData
        /// goes out: a byte[] buffer, a StringBuilder for text, or a long passed by value as the
        /// buffer address. The long form may be zero for a size query.
        /// </summary>
        [DllImport(LibCapi10, EntryPoint = "CryptGetProvParam")]
        public static extern bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, byte[] pbData, ref uint dwDataLen, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptGetProvParam")]
        public static extern bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, StringBuilder pbData, ref uint dwDataLen, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptGetProvParam")]
        public static extern bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, long pbData, ref uint dwDataLen, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptGetUserKey")]
        public static extern bool CryptGetUserKey(SafeProvHandleImpl hProv, uint dwKeySpec, ref SafeKeyHandleImpl phUserKey);
        [DllImport(LibCapi10, EntryPoint = "CryptHashData")]
        public static extern bool CryptHashData(SafeHashHandleImpl hHash, byte[] pbData, uint dwDataLen, uint dwFlags);
        /// <summary>
        /// The pointer overload lets callers hash pinned or unmanaged memory without copying it
        /// into an array.
        /// </summary>
        [DllImport(LibCapi10, EntryPoint = "CryptHashData")]
        public static extern unsafe bool CryptHashData(SafeHashHandleImpl hHash, byte* pbData, uint dwDataLen, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptHashSessionKey")]
        public static extern bool CryptHashSessionKey(SafeHashHandleImpl hHash, SafeKeyHandleImpl hKey, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptImportKey")]
        public static extern bool CryptImportKey(SafeProvHandleImpl hCryptProv, byte[] pbData, uint dwDataLen, SafeKeyHandleImpl hPubKey, uint dwFlags, ref SafeKeyHandleImpl phKey);
        [DllImport(LibCapi20, EntryPoint = "CryptImportPublicKeyInfo")]
        public static extern bool CryptImportPublicKeyInfo(SafeProvHandleImpl hCryptProv, uint dwCertEncodingType, IntPtr pPublicKeyInfo, ref SafeKeyHandleImpl phKey);
        [DllImport(LibCapi10, EntryPoint = "CryptReleaseContext")]
        public static extern bool CryptReleaseContext(IntPtr hCryptProv, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptSetHashParam")]
        public static extern bool CryptSetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptSetKeyParam")]
        public static extern bool CryptSetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, uint dwFlags);
        [DllImport(LibCapi10, EntryPoint = "CryptSetProvParam")]
        public static extern bool CryptSetProvParam(SafeProvHandleImpl hProv, uint dwParam, IntPtr pbData, uint dwFlags);
        /// <summary>
        /// This form takes a bare handle value and a byte[], while reaching the same
        /// CryptSetProvParam export as the safe-handle form above.
        /// </summary>
        [DllImport(LibCapi10, EntryPoint = "CryptSetProvParam")]
        public static extern bool CryptSetProvParam2(IntPtr hCryptProv, uint dwParam, byte[] pbData, uint dwFlags);
        /// <summary>
        /// sDescription is a pointer, so null can be passed, and dwKeySpec picks the key pair of
        /// the container. A size query with pbSignature set to null fills pdwSigLen first.
        /// </summary>
        [DllImport(LibCapi10, EntryPoint = "CryptSignHashW")]
        public static extern bool CryptSignHash(SafeHashHandleImpl hHash, uint dwKeySpec, IntPtr sDescription, uint dwFlags, byte[] pbSignature, ref uint pdwSigLen);
        [DllImport(LibCapi10, EntryPoint = "CryptVerifySignatureW")]
        public static extern bool CryptVerifySignature(SafeHashHandleImpl hHash, byte[] pbSignature, uint pdwSigLen, SafeKeyHandleImpl hPubKey, IntPtr sDescription, uint dwFlags);
        /// <summary>
        /// cbCertEncoded is an int. The result is a new context holding its own copy of the encoded
        /// bytes, or IntPtr.Zero on failure, and the caller frees it.
        /// </summary>
        [DllImport(LibCapi20, EntryPoint = "CertCreateCertificateContext")]
        public static extern IntPtr CertCreateCertificateContext(uint dwCertEncodingType, byte[] pCertEncoded, int cbCertEncoded);
    }
}
