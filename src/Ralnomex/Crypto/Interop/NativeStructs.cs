/*
 * CryptoAPI structures in their Windows SDK layouts. All are blittable, because CryptoManager
 * pins them with GCHandle and hands their addresses to native code.
 */
using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace Ralnomex.Crypto.Interop
{
    /// <summary>
    /// cbData bytes start at pbData. That memory must stay valid for as long as native code reads
    /// the struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DATA_BLOB
    {
        public uint cbData;
        public IntPtr pbData;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_ALGORITHM_IDENTIFIER
    {
        public IntPtr pszObjId;
        public DATA_BLOB Parameters;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_BIT_BLOB
    {
        public uint cbData;
        public IntPtr pbData;
        /// <summary>
        /// Counts the unused low bits of the last byte; it is 0 when the bit string fills whole
        /// bytes.
        /// </summary>
        public uint cUnusedBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_PUBLIC_KEY_INFO
    {
        public CRYPT_ALGORITHM_IDENTIFIER Algorithm;
        public CRYPT_BIT_BLOB PublicKey;
    }

    /// <summary>
    /// Field order and types must match the native struct exactly. Sequential layout places each
    /// field, nested structs included, inline at the offset native code reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_INFO
    {
        public uint dwVersion;
        public DATA_BLOB SerialNumber;
        public CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;
        public DATA_BLOB Issuer;
        /// <summary>
        /// FILETIME counts 100-nanosecond intervals, split into low and high 32-bit halves.
        /// </summary>
        public FILETIME NotBefore;
        public FILETIME NotAfter;
        public DATA_BLOB Subject;
        public CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;
        public CRYPT_BIT_BLOB IssuerUniqueId;
        public CRYPT_BIT_BLOB SubjectUniqueId;
        public uint cExtension;
        public IntPtr rgExtension;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_CONTEXT
    {
        public uint dwCertEncodingType;
        public IntPtr pbCertEncoded;
        public uint cbCertEncoded;
        public IntPtr pCertInfo;
        public IntPtr hCertStore;
    }

    /// <summary>
    /// Explicit layout at offset 0 lets this stand for the native union, whose members overlap.
    /// With only passwd declared, its size is one pointer.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct CRYPT_PIN_SOURCE
    {
        /// <summary>
        /// A null-terminated ASCII PIN.
        /// </summary>
        [FieldOffset(0)]
        public IntPtr passwd;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_PIN_PARAM
    {
        public byte type;
        /// <summary>
        /// Sequential layout pads after the one-byte type up to pointer alignment. On 64-bit, dest
        /// lies at offset 8 and the struct takes 16 bytes; on 32-bit, dest is at 4 and the struct
        /// takes 8.
        /// </summary>
        public CRYPT_PIN_SOURCE dest;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_KEY_PROV_INFO
    {
        /// <summary>
        /// Both names are pointers to null-terminated UTF-16 strings.
        /// </summary>
        public IntPtr pwszContainerName;
        public IntPtr pwszProvName;
        public uint dwProvType;
        public uint dwFlags;
        public uint cProvParam;
        public IntPtr rgProvParam;
        public uint dwKeySpec;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_ATTRIBUTE
    {
        public IntPtr pszObjId;
        public uint cValue;
        public IntPtr rgValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CMSG_SIGNER_ENCODE_INFO
    {
        /// <summary>
        /// cbSize has to be set to this struct's marshalled size, Marshal.SizeOf of the type.
        /// </summary>
        public uint cbSize;
        public IntPtr pCertInfo;
        public IntPtr hCryptProv;
        public uint dwKeySpec;
        public CRYPT_ALGORITHM_IDENTIFIER HashAlgorithm;
        public IntPtr pvHashAuxInfo;
        public uint cAuthAttr;
        public IntPtr rgAuthAttr;
        public uint cUnauthAttr;
        public IntPtr rgUnauthAttr;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CMSG_SIGNED_ENCODE_INFO
    {
        public uint cbSize;
        /// <summary>
        /// cSigners counts the CMSG_SIGNER_ENCODE_INFO entries laid out one after another at
        /// rgSigners. Each later count goes with the pointer that follows it in the same way.
        /// </summary>
        public uint cSigners;
        public IntPtr rgSigners;
        public uint cCertEncoded;
        public IntPtr rgCertEncoded;
        public uint cCrlEncoded;
        public IntPtr rgCrlEncoded;
    }
}
