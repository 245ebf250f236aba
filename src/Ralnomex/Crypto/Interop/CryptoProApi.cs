/*
 * Implements INativeApi by passing each certificate, key, hash, signing and message call to the
 * CryptoProNative bindings, mostly unchanged. A few methods do more: GetLastError falls back to a
 * second export when the usual one is missing, and several methods copy managed strings into
 * unmanaged memory as null-terminated UTF-32 before the call and free that memory afterwards.
 * PFXImportCertStore and CryptAcquireContext log any exception and turn it into a null store or
 * false, while the other wrappers let exceptions from the native layer propagate to the caller.
 */
using Ralnomex.Crypto.Base;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralnomex.Crypto.Interop
{
    /// <summary>
    /// Holds no state; the constructor only logs that this implementation was chosen.
    /// </summary>
    class CryptoProApi : INativeApi
    {
        public CryptoProApi()
        {
            ExceptionUtility.Log("Detect CryptoProApi");
        }

        /// <summary>
        /// Tries the usual last-error export first, and if that export or its library is missing,
        /// reads the error through the CSP_GetLastError export instead.
        /// </summary>
        public int GetLastError()
        {
            try { return CryptoProNative.GetLastError(); }
            catch (System.EntryPointNotFoundException)
            {
                return CryptoProNative.CSP_GetLastError();
            }
            catch (System.DllNotFoundException)
            {
                return CryptoProNative.CSP_GetLastError();
            }
        }

        public bool CertCloseStore(SafeStore hCertStore, uint dwFlags)
            => CryptoProNative.CertCloseStore(hCertStore, dwFlags);

        /// <summary>
        /// Returns a raw context pointer; the previous context passed in drives the enumeration
        /// from one certificate to the next.
        /// </summary>
        public IntPtr CertEnumCertificatesInStore(SafeStore hCertStore, IntPtr pPrevCertContext)
            => CryptoProNative.CertEnumCertificatesInStore(hCertStore, pPrevCertContext);

        public bool CertDeleteCertificateFromStore(IntPtr pCertContext)
            => CryptoProNative.CertDeleteCertificateFromStore(pCertContext);

        public bool CertGetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, IntPtr pvData, ref uint pcbData)
            => CryptoProNative.CertGetCertificateContextProperty(pCertContext, dwPropId, pvData, ref pcbData);

        public bool CertSetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, uint dwFlags, IntPtr pvData)
            => CryptoProNative.CertSetCertificateContextProperty(pCertContext, dwPropId, dwFlags, pvData);

        /// <summary>
        /// The result and the filled buffer are passed straight through, with cchNameString giving
        /// the capacity of pszNameString.
        /// </summary>
        public uint CertGetNameString(
            IntPtr pCertContext,
            uint dwType,
            uint dwFlags,
            IntPtr pvTypePara,
            byte[] pszNameString,
            uint cchNameString
        ) => CryptoProNative.CertGetNameString(pCertContext, dwType, dwFlags, pvTypePara, pszNameString, cchNameString);

        /// <summary>
        /// Copies the password into unmanaged memory and pins the PFX bytes only for the native
        /// call, so the blob may point straight into the managed array.
        /// </summary>
        public SafeStore PFXImportCertStore(byte[] pfxData, string password, uint dwFlags)
        {
            SafeStore retVal;
            try
            {
                // A null password becomes a zero pointer.
                var passwordPtr = MarshalString(password);
                unsafe
                {
                    fixed (byte* pPfxData = pfxData)
                    {
                        var dataBlob = new DATA_BLOB();
                        // The blob length is always the full length of the array, so callers must
                        // pass an array that holds exactly the PFX data.
                        dataBlob.cbData = (uint)pfxData.Length;
                        dataBlob.pbData = new IntPtr(pPfxData);
                        retVal = CryptoProNative.PFXImportCertStore(ref dataBlob, passwordPtr, dwFlags);
                    }
                }
                // Freed only after the native call returns, because the provider reads the
                // password during the call.
                Marshal.FreeHGlobal(passwordPtr);
            }
            catch (Exception exc)
            {
                // Any exception, including a missing export, is logged and reported as a null
                // store, so callers must check the result for null.
                ExceptionUtility.Log("PFXImportCertStore Exception", exc);
                retVal = null;
            }
            return retVal;
        }

        public IntPtr CryptMsgOpenToEncode(
            uint dwMsgEncodingType,
            uint dwFlags,
            uint dwMsgType,
            IntPtr pvMsgEncodeInfo,
            string pszInnerContentObjID,
            IntPtr pStreamInfo
        ) => CryptoProNative.CryptMsgOpenToEncode(dwMsgEncodingType, dwFlags, dwMsgType, pvMsgEncodeInfo, pszInnerContentObjID, pStreamInfo);

        public string AlgOIDToHashAlgOID(SafeProvHandleImpl hProv, string algorithmOID)
            => CryptoProNative.AlgOIDToHashAlgOID(hProv, algorithmOID);

        public bool CryptMsgClose(IntPtr hCryptMsg)
            => CryptoProNative.CryptMsgClose(hCryptMsg);

        public bool CryptMsgUpdate(IntPtr hCryptMsg, IntPtr pbData, uint cbData, bool fFinal)
            => CryptoProNative.CryptMsgUpdate(hCryptMsg, pbData, cbData, fFinal);

        public bool CryptMsgGetParam(IntPtr hCryptMsg, uint dwParamType, uint dwIndex, IntPtr pvData, ref int pcbData)
            => CryptoProNative.CryptMsgGetParam(hCryptMsg, dwParamType, dwIndex, pvData, ref pcbData);

        public uint CryptMsgCalculateEncodedLength(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, uint cbData)
            => CryptoProNative.CryptMsgCalculateEncodedLength(dwMsgEncodingType, dwFlags, dwMsgType, pvMsgEncodeInfo, pszInnerContentObjID, cbData);

        public SafeStore CertOpenSystemStore(SafeStore hCertStore, string pszStoreName)
            => CryptoProNative.CertOpenSystemStore(hCertStore, pszStoreName);

        /// <summary>
        /// Container and provider names are copied as null-terminated UTF-32 strings, and a null
        /// name is passed as a zero pointer.
        /// </summary>
        public bool CryptAcquireContext(
            ref SafeProvHandleImpl hProv,
            string pszContainer,
            string pszProvider,
            uint dwProvType,
            uint dwFlags
        )
        {
            bool retVal;
            IntPtr containerPtr = IntPtr.Zero;
            IntPtr providerPtr = IntPtr.Zero;
            try
            {
                containerPtr = MarshalString(pszContainer);
                providerPtr = MarshalString(pszProvider);
                // hProv is replaced by whatever handle the native call writes back.
                retVal = CryptoProNative.CryptAcquireContext(ref hProv, containerPtr, providerPtr, dwProvType, dwFlags);
            }
            catch (Exception exc)
            {
                // An exception is logged and reported as false, just like a failed acquisition, so
                // GetLastError does not describe it.
                ExceptionUtility.Log("CryptAcquireContext Exception", exc);
                retVal = false;
            }
            finally
            {
                Marshal.FreeHGlobal(containerPtr);
                Marshal.FreeHGlobal(providerPtr);
            }
            return retVal;
        }

        public bool CryptAcquireCertificatePrivateKey(
            IntPtr pCertContext,
            uint dwFlags,
            IntPtr pvParameters,
            ref SafeProvHandleImpl phCryptProvOrNCryptKey,
            ref uint pdwKeySpec,
            ref bool pfCallerFreeProvOrNCryptKey
        )
        {
            // Both outputs are reset before the call so that a failure does not hand back the
            // caller's old values.
            pdwKeySpec = 0;
            pfCallerFreeProvOrNCryptKey = false;
            return CryptoProNative.CryptAcquireCertificatePrivateKey(
                pCertContext,
                dwFlags,
                pvParameters,
                ref phCryptProvOrNCryptKey,
                ref pdwKeySpec,
                ref pfCallerFreeProvOrNCryptKey
            );
        }

        public bool CertAddCertificateContextToStore(
            SafeStore hCertStore,
            IntPtr pCertContext,
            uint dwAddDisposition,
            ref IntPtr storeContextPtr
        ) => CryptoProNative.CertAddCertificateContextToStore(hCertStore, pCertContext, dwAddDisposition, ref storeContextPtr);

        public bool CryptContextAddRef(IntPtr hProv, byte[] pdwReserved, uint dwFlags)
            => CryptoProNative.CryptContextAddRef(hProv, pdwReserved, dwFlags);

        /// <summary>
        /// On success phHash holds the new hash handle created under hProv.
        /// </summary>
        public bool CryptCreateHash(
            SafeProvHandleImpl hProv,
            uint Algid,
            SafeKeyHandleImpl hKey,
            uint dwFlags,
            ref SafeHashHandleImpl phHash
        ) => CryptoProNative.CryptCreateHash(hProv, Algid, hKey, dwFlags, ref phHash);

        /// <summary>
        /// Decrypts in place in pbData; pdwDataLen carries the input length in and the result
        /// length out.
        /// </summary>
        public bool CryptDecrypt(
            SafeKeyHandleImpl hKey,
            SafeHashHandleImpl hHash,
            bool Final,
            uint dwFlags,
            byte[] pbData,
            ref uint pdwDataLen
        ) => CryptoProNative.CryptDecrypt(hKey, hHash, Final, dwFlags, pbData, ref pdwDataLen);

        public bool CryptDeriveKey(
            SafeProvHandleImpl hProv,
            uint Algid,
            SafeHashHandleImpl hBaseData,
            uint dwFlags,
            ref SafeKeyHandleImpl phKey
        ) => CryptoProNative.CryptDeriveKey(hProv, Algid, hBaseData, dwFlags, ref phKey);

        /// <summary>
        /// Takes the raw handle value instead of a safe handle, as do CryptDestroyKey and
        /// CryptReleaseContext.
        /// </summary>
        public bool CryptDestroyHash(IntPtr pHashCtx)
            => CryptoProNative.CryptDestroyHash(pHashCtx);

        public bool CryptDestroyKey(IntPtr pKeyCtx)
            => CryptoProNative.CryptDestroyKey(pKeyCtx);

        public bool CryptDuplicateKey(IntPtr hKey, byte[] pdwReserved, uint dwFlags, ref SafeKeyHandleImpl phKey)
            => CryptoProNative.CryptDuplicateKey(hKey, pdwReserved, dwFlags, ref phKey);

        /// <summary>
        /// Encrypts in place; dwBufLen is the capacity of pbData, which must leave room for output
        /// longer than pdwDataLen.
        /// </summary>
        public bool CryptEncrypt(
            SafeKeyHandleImpl hKey,
            SafeHashHandleImpl hHash,
            bool Final,
            uint dwFlags,
            byte[] pbData,
            ref uint pdwDataLen,
            uint dwBufLen
        ) => CryptoProNative.CryptEncrypt(hKey, hHash, Final, dwFlags, pbData, ref pdwDataLen, dwBufLen);

        /// <summary>
        /// The exported blob is written into pbData and its length into pdwDataLen.
        /// </summary>
        public bool CryptExportKey(
            SafeKeyHandleImpl hKey,
            SafeKeyHandleImpl hExpKey,
            uint dwBlobType,
            uint dwFlags,
            byte[] pbData,
            ref uint pdwDataLen
        ) => CryptoProNative.CryptExportKey(hKey, hExpKey, dwBlobType, dwFlags, pbData, ref pdwDataLen);

        public bool CryptGenKey(SafeProvHandleImpl hProv, uint Algid, uint dwFlags, ref SafeKeyHandleImpl phKey)
            => CryptoProNative.CryptGenKey(hProv, Algid, dwFlags, ref phKey);

        public bool CryptGetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags)
            => CryptoProNative.CryptGetHashParam(hHash, dwParam, pbData, ref pdwDataLen, dwFlags);

        public bool CryptGetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags)
            => CryptoProNative.CryptGetKeyParam(hKey, dwParam, pbData, ref pdwDataLen, dwFlags);

        /// <summary>
        /// The three CryptGetProvParam overloads differ only in how the output argument is
        /// marshalled: a byte array, a character buffer, or a value passed as a long.
        /// </summary>
        public bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, byte[] pbData, ref uint dwDataLen, uint dwFlags)
                => CryptoProNative.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);

        public bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, StringBuilder pbData, ref uint dwDataLen, uint dwFlags)
                => CryptoProNative.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);

        public bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, long pbData, ref uint dwDataLen, uint dwFlags)
                => CryptoProNative.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);

        public bool CryptGetUserKey(SafeProvHandleImpl hProv, uint dwKeySpec, ref SafeKeyHandleImpl phUserKey)
            => CryptoProNative.CryptGetUserKey(hProv, dwKeySpec, ref phUserKey);

        public bool CryptHashData(SafeHashHandleImpl hHash, byte[] pbData, uint dwDataLen, uint dwFlags)
            => CryptoProNative.CryptHashData(hHash, pbData, dwDataLen, dwFlags);

        /// <summary>
        /// The pointer overload lets callers that have already pinned their data hash it without
        /// another copy; it needs an unsafe context.
        /// </summary>
        public unsafe bool CryptHashData(SafeHashHandleImpl hHash, byte* pbData, uint dwDataLen, uint dwFlags)
            => CryptoProNative.CryptHashData(hHash, pbData, dwDataLen, dwFlags);

        public bool CryptHashSessionKey(SafeHashHandleImpl hHash, SafeKeyHandleImpl hKey, uint dwFlags)
            => CryptoProNative.CryptHashSessionKey(hHash, hKey, dwFlags);

        public bool CryptImportKey(
            SafeProvHandleImpl hCryptProv,
            byte[] pbData,
            uint dwDataLen,
            SafeKeyHandleImpl hPubKey,
            uint dwFlags,
            ref SafeKeyHandleImpl phKey
        ) => CryptoProNative.CryptImportKey(hCryptProv, pbData, dwDataLen, hPubKey, dwFlags, ref phKey);

        public bool CryptImportPublicKeyInfo(
            SafeProvHandleImpl hCryptProv,
            uint dwCertEncodingType,
            IntPtr pPublicKeyInfo,
            ref SafeKeyHandleImpl phKey
        ) => CryptoProNative.CryptImportPublicKeyInfo(hCryptProv, dwCertEncodingType, pPublicKeyInfo, ref phKey);

        public bool CryptReleaseContext(IntPtr hCryptProv, uint dwFlags)
            => CryptoProNative.CryptReleaseContext(hCryptProv, dwFlags);

        public bool CryptSetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, uint dwFlags)
            => CryptoProNative.CryptSetHashParam(hHash, dwParam, pbData, dwFlags);

        public bool CryptSetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, uint dwFlags)
            => CryptoProNative.CryptSetKeyParam(hKey, dwParam, pbData, dwFlags);

        public bool CryptSetProvParam(SafeProvHandleImpl hProv, uint dwParam, IntPtr pbData, uint dwFlags)
            => CryptoProNative.CryptSetProvParam(hProv, dwParam, pbData, dwFlags);

        /// <summary>
        /// Unlike CryptSetProvParam, this takes a raw provider handle and a byte array.
        /// </summary>
        public bool CryptSetProvParam2(IntPtr hCryptProv, uint dwParam, byte[] pbData, uint dwFlags)
            => CryptoProNative.CryptSetProvParam2(hCryptProv, dwParam, pbData, dwFlags);

        /// <summary>
        /// The description is copied into unmanaged UTF-32 memory for the call and freed
        /// afterwards, and a null builder becomes a zero pointer; pdwSigLen carries the signature
        /// length back.
        /// </summary>
        public bool CryptSignHash(SafeHashHandleImpl hHash, uint dwKeySpec, StringBuilder sDescription, uint dwFlags, byte[] pbSignature, ref uint pdwSigLen)
        {
            var descriptionPtr = MarshalStringBuilder(sDescription);
            bool retVal = CryptoProNative.CryptSignHash(hHash, dwKeySpec, descriptionPtr, dwFlags, pbSignature, ref pdwSigLen);
            Marshal.FreeHGlobal(descriptionPtr);
            return retVal;
        }

        /// <summary>
        /// Uses the same description handling as CryptSignHash, but here the signature length is
        /// passed by value.
        /// </summary>
        public bool CryptVerifySignature(SafeHashHandleImpl hHash, byte[] pbSignature, uint pdwSigLen, SafeKeyHandleImpl hPubKey, StringBuilder sDescription, uint dwFlags)
        {
            var descriptionPtr = MarshalStringBuilder(sDescription);
            bool retVal = CryptoProNative.CryptVerifySignature(hHash, pbSignature, pdwSigLen, hPubKey, descriptionPtr, dwFlags);
            Marshal.FreeHGlobal(descriptionPtr);
            return retVal;
        }

        /// <summary>
        /// Returns a raw certificate context pointer that no safe handle wraps here.
        /// </summary>
        public IntPtr CertCreateCertificateContext(
            uint dwCertEncodingType,
            byte[] pCertEncoded,
            int cbCertEncoded
        ) => CryptoProNative.CertCreateCertificateContext(dwCertEncodingType, pCertEncoded, cbCertEncoded);

        /// <summary>
        /// Returns unmanaged memory that the caller must free with Marshal.FreeHGlobal, or a zero
        /// pointer for null; each character takes four bytes, so "ab" becomes 12 bytes ending in
        /// four zero bytes.
        /// </summary>
        private IntPtr MarshalString(string str)
        {
            if (str == null)
                return IntPtr.Zero;
            // Append null character
            str = str + "\0";

            // The terminator is encoded along with the text, which gives the native side a
            // four-byte zero at the end.
            var bStr = Encoding.UTF32.GetBytes(str);
            var ptrStr = Marshal.AllocHGlobal(bStr.Length);
            Marshal.Copy(bStr, 0, ptrStr, bStr.Length);
            return ptrStr;
        }
        /// <summary>
        /// Only a copy of the builder's current text is passed, so nothing the native side writes
        /// flows back into the builder.
        /// </summary>
        private IntPtr MarshalStringBuilder(StringBuilder builder)
        {
            if (builder == null)
                return IntPtr.Zero;
            else
                return MarshalString(builder.ToString());
        }
    }
}
