/*
 * Implements INativeApi by passing each call on to the static methods of VipNetNative, usually
 * with the arguments unchanged. A few methods first copy managed strings into unmanaged,
 * zero-terminated UTF-32 buffers through MarshalString, then free those buffers with
 * Marshal.FreeHGlobal once the native call returns. PFXImportCertStore and CryptAcquireContext
 * catch exceptions, log them through ExceptionUtility and return null or false instead of
 * throwing. The class keeps no fields, so instances share no state of their own, and no call order
 * is enforced beyond what the native layer needs.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralnomex.Crypto.Interop
{
    /// <summary>
    /// Stateless adapter: any number of instances behave the same, since every member only forwards
    /// to VipNetNative or to the two private marshalling helpers.
    /// </summary>
    internal class VipNetApi :
        INativeApi
    {
        public VipNetApi()
        {
            // Logging happens on every construction, with a null exception because this is a
            // notice rather than a failure.
            ExceptionUtility.Log("Detect VipNetApi", null);
        }

        /// <summary>
        /// Reads the error code kept by VipNetNative, so it should be called right after the
        /// failing call, before any other native call can replace the value.
        /// </summary>
        public int GetLastError()
        {
            return VipNetNative.GetLastError();
        }
        /// <summary>
        /// hProv is not used; the hash OID is resolved from algorithmOID alone.
        /// </summary>
        public string AlgOIDToHashAlgOID(SafeProvHandleImpl hProv, string algorithmOID)
        {
            return VipNetNative.AlgOIDToHashAlgOID(algorithmOID);
        }
        public bool CertCloseStore(SafeStore hCertStore, uint dwFlags)
        {
            return VipNetNative.CertCloseStore(hCertStore, dwFlags);
        }
        public IntPtr CertEnumCertificatesInStore(SafeStore hCertStore, IntPtr pPrevCertContext)
        {
            return VipNetNative.CertEnumCertificatesInStore(hCertStore, pPrevCertContext);
        }
        public bool CertDeleteCertificateFromStore(IntPtr pCertContext)
        {
            return VipNetNative.CertDeleteCertificateFromStore(pCertContext);
        }
        public bool CertGetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, IntPtr pvData, ref uint pcbData)
        {
            return VipNetNative.CertGetCertificateContextProperty(pCertContext, dwPropId, pvData, ref pcbData);
        }
        public bool CertSetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, uint dwFlags, IntPtr pvData)
        {
            return VipNetNative.CertSetCertificateContextProperty(pCertContext, dwPropId, dwFlags, pvData);
        }
        public uint CertGetNameString(IntPtr pCertContext, uint dwType, uint dwFlags, IntPtr pvTypePara, byte[] pszNameString, uint cchNameString)
        {
            return VipNetNative.CertGetNameString(pCertContext, dwType, dwFlags, pvTypePara, pszNameString, cchNameString);
        }
        /// <summary>
        /// Imports a PFX blob. The password is copied to a UTF-32 buffer, or becomes IntPtr.Zero
        /// when null, and the byte array is pinned so that the address in the DATA_BLOB stays valid
        /// for the whole native call. A null pfxData throws on reading Length, which is caught,
        /// logged and turned into a null result.
        /// </summary>
        public SafeStore PFXImportCertStore(byte[] pfxData, string? password, uint dwFlags)
        {
            SafeStore result;
            try
            {
                // Allocated outside the fixed block so that one FreeHGlobal after the call can
                // release it; IntPtr.Zero (null password) is a no-op for FreeHGlobal.
                var passwordPtr = MarshalString(password);
                unsafe
                {
                    // Pinning stops the garbage collector from moving the array while native code
                    // reads it; for an empty array the pointer is null, giving pbData IntPtr.Zero
                    // with cbData 0.
                    fixed (byte* pfxDataPtr = pfxData)
                    {
                        DATA_BLOB blob;
                        // Byte count of the whole PFX; for a 2048-byte array cbData is 2048.
                        blob.cbData = (uint)pfxData.Length;
                        blob.pbData = new IntPtr(pfxDataPtr);
                        result = VipNetNative.PFXImportCertStore(ref blob, passwordPtr, dwFlags);
                    }
                }
                // Runs only after the native call has returned, because the native side reads the
                // password through this pointer during the call.
                Marshal.FreeHGlobal(passwordPtr);
            }
            catch (Exception ex)
            {
                ExceptionUtility.Log("PFXImportCertStore Exception", ex);
                // The null-forgiving operator hides a null from the non-nullable return type, so
                // callers must test the result for null to detect a failed import.
                result = null!;
            }
            return result;
        }
        public IntPtr CryptMsgOpenToEncode(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, IntPtr pStreamInfo)
        {
            return VipNetNative.CryptMsgOpenToEncode(dwMsgEncodingType, dwFlags, dwMsgType, pvMsgEncodeInfo, pszInnerContentObjID, pStreamInfo);
        }
        public bool CryptMsgClose(IntPtr hCryptMsg)
        {
            return VipNetNative.CryptMsgClose(hCryptMsg);
        }
        public bool CryptMsgUpdate(IntPtr hCryptMsg, IntPtr pbData, uint cbData, bool fFinal)
        {
            return VipNetNative.CryptMsgUpdate(hCryptMsg, pbData, cbData, fFinal);
        }
        public bool CryptMsgGetParam(IntPtr hCryptMsg, uint dwParamType, uint dwIndex, IntPtr pvData, ref int pcbData)
        {
            return VipNetNative.CryptMsgGetParam(hCryptMsg, dwParamType, dwIndex, pvData, ref pcbData);
        }
        public uint CryptMsgCalculateEncodedLength(uint dwMsgEncodingType, uint dwFlags, uint dwMsgType, IntPtr pvMsgEncodeInfo, string pszInnerContentObjID, uint cbData)
        {
            return VipNetNative.CryptMsgCalculateEncodedLength(dwMsgEncodingType, dwFlags, dwMsgType, pvMsgEncodeInfo, pszInnerContentObjID, cbData);
        }
        public SafeStore CertOpenSystemStore(SafeStore hCertStore, string pszStoreName)
        {
            return VipNetNative.CertOpenSystemStore(hCertStore, pszStoreName);
        }
        /// <summary>
        /// Opens a provider context; hProv is passed by ref and receives the handle from the native
        /// call. A null container or provider name is passed as IntPtr.Zero. Any exception is
        /// logged and reported as false, the same as a native failure.
        /// </summary>
        public bool CryptAcquireContext(ref SafeProvHandleImpl hProv, string? pszContainer, string? pszProvider, uint dwProvType, uint dwFlags)
        {
            bool result;
            try
            {
                var containerPtr = MarshalString(pszContainer);
                var providerPtr = MarshalString(pszProvider);
                result = VipNetNative.CryptAcquireContext(ref hProv, containerPtr, providerPtr, dwProvType, dwFlags);
                // Both buffers are freed only after the native call, since it reads them; freeing
                // IntPtr.Zero for a null name does nothing.
                Marshal.FreeHGlobal(containerPtr);
                Marshal.FreeHGlobal(providerPtr);
            }
            catch (Exception ex)
            {
                ExceptionUtility.Log("CryptAcquireContext Exception", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Both ref outputs are reset before the call, so if the native side leaves them untouched
        /// the caller sees 0 and false rather than whatever it passed in.
        /// </summary>
        public bool CryptAcquireCertificatePrivateKey(IntPtr pCertContext, uint dwFlags, IntPtr pvParameters, ref SafeProvHandleImpl phCryptProvOrNCryptKey, ref uint pdwKeySpec, ref bool pfCallerFreeProvOrNCryptKey)
        {
            pdwKeySpec = 0u;
            pfCallerFreeProvOrNCryptKey = false;
            return VipNetNative.CryptAcquireCertificatePrivateKey(pCertContext, dwFlags, pvParameters, ref phCryptProvOrNCryptKey, ref pdwKeySpec, ref pfCallerFreeProvOrNCryptKey);
        }
        public bool CertAddCertificateContextToStore(SafeStore hCertStore, IntPtr pCertContext, uint dwAddDisposition, ref IntPtr storeContextPtr)
        {
            return VipNetNative.CertAddCertificateContextToStore(hCertStore, pCertContext, dwAddDisposition, ref storeContextPtr);
        }
        public bool CryptContextAddRef(IntPtr hProv, byte[] pdwReserved, uint dwFlags)
        {
            return VipNetNative.CryptContextAddRef(hProv, pdwReserved, dwFlags);
        }
        public bool CryptCreateHash(SafeProvHandleImpl hProv, uint Algid, SafeKeyHandleImpl hKey, uint dwFlags, ref SafeHashHandleImpl phHash)
        {
            return VipNetNative.CryptCreateHash(hProv, Algid, hKey, dwFlags, ref phHash);
        }
        public bool CryptDecrypt(SafeKeyHandleImpl hKey, SafeHashHandleImpl hHash, bool Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen)
        {
            return VipNetNative.CryptDecrypt(hKey, hHash, Final, dwFlags, pbData, ref pdwDataLen);
        }
        public bool CryptDeriveKey(SafeProvHandleImpl hProv, uint Algid, SafeHashHandleImpl hBaseData, uint dwFlags, ref SafeKeyHandleImpl phKey)
        {
            return VipNetNative.CryptDeriveKey(hProv, Algid, hBaseData, dwFlags, ref phKey);
        }
        public bool CryptDestroyHash(IntPtr pHashCtx)
        {
            return VipNetNative.CryptDestroyHash(pHashCtx);
        }
        public bool CryptDestroyKey(IntPtr pKeyCtx)
        {
            return VipNetNative.CryptDestroyKey(pKeyCtx);
        }
        public bool CryptDuplicateKey(IntPtr hKey, byte[] pdwReserved, uint dwFlags, ref SafeKeyHandleImpl phKey)
        {
            return VipNetNative.CryptDuplicateKey(hKey, pdwReserved, dwFlags, ref phKey);
        }
        public bool CryptEncrypt(SafeKeyHandleImpl hKey, SafeHashHandleImpl hHash, bool Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen, uint dwBufLen)
        {
            return VipNetNative.CryptEncrypt(hKey, hHash, Final, dwFlags, pbData, ref pdwDataLen, dwBufLen);
        }
        public bool CryptExportKey(SafeKeyHandleImpl hKey, SafeKeyHandleImpl hExpKey, uint dwBlobType, uint dwFlags, byte[] pbData, ref uint pdwDataLen)
        {
            return VipNetNative.CryptExportKey(hKey, hExpKey, dwBlobType, dwFlags, pbData, ref pdwDataLen);
        }
        public bool CryptGenKey(SafeProvHandleImpl hProv, uint Algid, uint dwFlags, ref SafeKeyHandleImpl phKey)
        {
            return VipNetNative.CryptGenKey(hProv, Algid, dwFlags, ref phKey);
        }
        public bool CryptGetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptGetHashParam(hHash, dwParam, pbData, ref pdwDataLen, dwFlags);
        }
        public bool CryptGetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, ref uint pdwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptGetKeyParam(hKey, dwParam, pbData, ref pdwDataLen, dwFlags);
        }
        public bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, byte[] pbData, ref uint dwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);
        }
        /// <summary>
        /// StringBuilder overload for parameters the native side returns as text; dwDataLen carries
        /// the buffer size in and the written size out.
        /// </summary>
        public bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, StringBuilder pbData, ref uint dwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);
        }
        /// <summary>
        /// Passes pbData as a plain 64-bit value rather than a buffer.
        /// </summary>
        public bool CryptGetProvParam(SafeProvHandleImpl hProv, uint dwParam, long pbData, ref uint dwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptGetProvParam(hProv, dwParam, pbData, ref dwDataLen, dwFlags);
        }
        public bool CryptGetUserKey(SafeProvHandleImpl hProv, uint dwKeySpec, ref SafeKeyHandleImpl phUserKey)
        {
            return VipNetNative.CryptGetUserKey(hProv, dwKeySpec, ref phUserKey);
        }
        public bool CryptHashData(SafeHashHandleImpl hHash, byte[] pbData, uint dwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptHashData(hHash, pbData, dwDataLen, dwFlags);
        }
        /// <summary>
        /// Pointer overload lets callers hash pinned or stack memory without first copying it into
        /// an array; the memory must stay fixed and hold at least dwDataLen bytes for the call.
        /// </summary>
        public unsafe bool CryptHashData(SafeHashHandleImpl hHash, byte* pbData, uint dwDataLen, uint dwFlags)
        {
            return VipNetNative.CryptHashData(hHash, pbData, dwDataLen, dwFlags);
        }
        public bool CryptHashSessionKey(SafeHashHandleImpl hHash, SafeKeyHandleImpl hKey, uint dwFlags)
        {
            return VipNetNative.CryptHashSessionKey(hHash, hKey, dwFlags);
        }
        public bool CryptImportKey(SafeProvHandleImpl hCryptProv, byte[] pbData, uint dwDataLen, SafeKeyHandleImpl hPubKey, uint dwFlags, ref SafeKeyHandleImpl phKey)
        {
            return VipNetNative.CryptImportKey(hCryptProv, pbData, dwDataLen, hPubKey, dwFlags, ref phKey);
        }
        public bool CryptImportPublicKeyInfo(SafeProvHandleImpl hCryptProv, uint dwCertEncodingType, IntPtr pPublicKeyInfo, ref SafeKeyHandleImpl phKey)
        {
            return VipNetNative.CryptImportPublicKeyInfo(hCryptProv, dwCertEncodingType, pPublicKeyInfo, ref phKey);
        }
        public bool CryptReleaseContext(IntPtr hCryptProv, uint dwFlags)
        {
            return VipNetNative.CryptReleaseContext(hCryptProv, dwFlags);
        }
        public bool CryptSetHashParam(SafeHashHandleImpl hHash, uint dwParam, byte[] pbData, uint dwFlags)
        {
            return VipNetNative.CryptSetHashParam(hHash, dwParam, pbData, dwFlags);
        }
        public bool CryptSetKeyParam(SafeKeyHandleImpl hKey, uint dwParam, byte[] pbData, uint dwFlags)
        {
            return VipNetNative.CryptSetKeyParam(hKey, dwParam, pbData, dwFlags);
        }
        public bool CryptSetProvParam(SafeProvHandleImpl hProv, uint dwParam, IntPtr pbData, uint dwFlags)
        {
            return VipNetNative.CryptSetProvParam(hProv, dwParam, pbData, dwFlags);
        }
        /// <summary>
        /// Unlike CryptSetProvParam, takes the provider as a raw IntPtr and the data as a byte
        /// array.
        /// </summary>
        public bool CryptSetProvParam2(IntPtr hCryptProv, uint dwParam, byte[] pbData, uint dwFlags)
        {
            return VipNetNative.CryptSetProvParam2(hCryptProv, dwParam, pbData, dwFlags);
        }
        /// <summary>
        /// The description is sent as a UTF-32 copy, so the builder is only read: nothing the
        /// native side writes is copied back into it. A null builder is passed as IntPtr.Zero.
        /// </summary>
        public bool CryptSignHash(SafeHashHandleImpl hHash, uint dwKeySpec, StringBuilder? sDescription, uint dwFlags, byte[] pbSignature, ref uint pdwSigLen)
        {
            var builderPtr = MarshalStringBuilder(sDescription);
            bool result = VipNetNative.CryptSignHash(hHash, dwKeySpec, builderPtr, dwFlags, pbSignature, ref pdwSigLen);
            // Freed after the call, because the native side reads the copy during signing.
            Marshal.FreeHGlobal(builderPtr);
            return result;
        }
        /// <summary>
        /// Same marshalling as CryptSignHash: the description is copied to a UTF-32 buffer that is
        /// freed after the call and never read back.
        /// </summary>
        public bool CryptVerifySignature(SafeHashHandleImpl hHash, byte[] pbSignature, uint pdwSigLen, SafeKeyHandleImpl hPubKey, StringBuilder? sDescription, uint dwFlags)
        {
            var builderPtr = MarshalStringBuilder(sDescription);
            bool result = VipNetNative.CryptVerifySignature(hHash, pbSignature, pdwSigLen, hPubKey, builderPtr, dwFlags);
            Marshal.FreeHGlobal(builderPtr);
            return result;
        }
        public IntPtr CertCreateCertificateContext(uint dwCertEncodingType, byte[] pCertEncoded, int cbCertEncoded)
        {
            return VipNetNative.CertCreateCertificateContext(dwCertEncodingType, pCertEncoded, cbCertEncoded);
        }

        /// <summary>
        /// Returns an unmanaged, zero-terminated UTF-32 copy of str, or IntPtr.Zero for null. The
        /// caller owns the buffer and must release it with Marshal.FreeHGlobal. Example: "ab"
        /// becomes "ab\0", which Encoding.UTF32 turns into 12 bytes (4 per code unit), all of them
        /// allocated and copied.
        /// </summary>
        private IntPtr MarshalString(string? str)
        {
            if (str == null)
            {
                return IntPtr.Zero;
            }
            // Only a pointer reaches native code, with no length, so the appended terminator gives
            // the buffer four zero bytes at its end; an empty string yields just those 4 bytes.
            str += "\0";
            // Encoding.UTF32 is little-endian, and GetBytes writes no byte-order mark, so the
            // buffer holds only the characters and the terminator.
            var data = Encoding.UTF32.GetBytes(str);
            var ptr = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, ptr, data.Length);
            return ptr;
        }

        /// <summary>
        /// Takes a snapshot of the builder through ToString and marshals it like a string; an empty
        /// builder gives a 4-byte buffer holding only the terminator, while null gives IntPtr.Zero.
        /// </summary>
        private IntPtr MarshalStringBuilder(StringBuilder? builder)
        {
            if (builder == null)
            {
                return IntPtr.Zero;
            }
            return MarshalString(builder.ToString());
        }
    }
}
