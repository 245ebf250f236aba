/*
 * Stand-in for the CryptoPro CSP's CryptoAPI headers: the Windows SDK types, layouts (64-bit)
 * and constants that the stand-in libraries share. Written from the library's callers.
 */
#ifndef CAPI_STANDIN_H
#define CAPI_STANDIN_H

#include <stdint.h>
#include <wchar.h>

typedef int BOOL;
typedef unsigned char BYTE;
typedef uint32_t DWORD;
typedef uint32_t ALG_ID;
typedef uintptr_t HCRYPTPROV, HCRYPTKEY, HCRYPTHASH;
typedef void *HCERTSTORE, *HCRYPTMSG;
typedef char *LPSTR;
typedef const char *LPCSTR;
typedef wchar_t *LPWSTR;
typedef const wchar_t *LPCWSTR;

#define EXPORT __attribute__((visibility("default")))

typedef struct { DWORD cbData; BYTE *pbData; } CRYPT_DATA_BLOB, DATA_BLOB, CRYPT_INTEGER_BLOB,
    CERT_NAME_BLOB, CRYPT_OBJID_BLOB, CERT_BLOB, CRYPT_ATTR_BLOB;
typedef struct { DWORD cbData; BYTE *pbData; DWORD cUnusedBits; } CRYPT_BIT_BLOB;
typedef struct { LPSTR pszObjId; CRYPT_OBJID_BLOB Parameters; } CRYPT_ALGORITHM_IDENTIFIER;
typedef struct { CRYPT_ALGORITHM_IDENTIFIER Algorithm; CRYPT_BIT_BLOB PublicKey; } CERT_PUBLIC_KEY_INFO;
typedef struct { DWORD dwLowDateTime; DWORD dwHighDateTime; } FILETIME;

typedef struct { LPSTR pszObjId; BOOL fCritical; CRYPT_OBJID_BLOB Value; } CERT_EXTENSION;

typedef struct {
    DWORD dwVersion;
    CRYPT_INTEGER_BLOB SerialNumber;            /* little-endian, as in CryptoAPI */
    CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;
    CERT_NAME_BLOB Issuer;                      /* DER Name */
    FILETIME NotBefore;
    FILETIME NotAfter;
    CERT_NAME_BLOB Subject;
    CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;
    CRYPT_BIT_BLOB IssuerUniqueId;
    CRYPT_BIT_BLOB SubjectUniqueId;
    DWORD cExtension;
    CERT_EXTENSION *rgExtension;
} CERT_INFO;

typedef struct {
    DWORD dwCertEncodingType;
    BYTE *pbCertEncoded;
    DWORD cbCertEncoded;
    CERT_INFO *pCertInfo;
    HCERTSTORE hCertStore;
} CERT_CONTEXT;

typedef struct {
    LPWSTR pwszContainerName;
    LPWSTR pwszProvName;
    DWORD dwProvType;
    DWORD dwFlags;
    DWORD cProvParam;
    void *rgProvParam;
    DWORD dwKeySpec;
} CRYPT_KEY_PROV_INFO;

typedef struct { BYTE type; union { char *passwd; } dest; } CRYPT_PIN_PARAM;

typedef struct { LPSTR pszObjId; DWORD cValue; CRYPT_ATTR_BLOB *rgValue; } CRYPT_ATTRIBUTE;

typedef struct {
    DWORD cbSize;
    CERT_INFO *pCertInfo;
    HCRYPTPROV hCryptProv;
    DWORD dwKeySpec;
    CRYPT_ALGORITHM_IDENTIFIER HashAlgorithm;
    void *pvHashAuxInfo;
    DWORD cAuthAttr;
    CRYPT_ATTRIBUTE *rgAuthAttr;
    DWORD cUnauthAttr;
    CRYPT_ATTRIBUTE *rgUnauthAttr;
} CMSG_SIGNER_ENCODE_INFO;

typedef struct {
    DWORD cbSize;
    DWORD cSigners;
    CMSG_SIGNER_ENCODE_INFO *rgSigners;
    DWORD cCertEncoded;
    CERT_BLOB *rgCertEncoded;
    DWORD cCrlEncoded;
    void *rgCrlEncoded;
} CMSG_SIGNED_ENCODE_INFO;

/* Errors (GetLastError values) */
#define ERROR_FILE_NOT_FOUND        2
#define ERROR_INVALID_PASSWORD      86
#define ERROR_INVALID_PARAMETER     87
#define ERROR_MORE_DATA             234
#define ERROR_NO_MORE_ITEMS         259
#define NTE_BAD_DATA                0x80090005
#define NTE_BAD_HASH                0x80090002
#define NTE_BAD_KEY                 0x80090003
#define NTE_BAD_FLAGS               0x80090009
#define NTE_BAD_TYPE                0x8009000A
#define NTE_BAD_ALGID               0x80090008
#define NTE_NO_KEY                  0x8009000D
#define NTE_BAD_KEYSET              0x80090016
#define NTE_PROV_TYPE_NOT_DEF       0x80090017
#define NTE_EXISTS                  0x8009000F
#define NTE_SILENT_CONTEXT          0x80090022
#define NTE_FAIL                    0x80090020
#define SCARD_W_WRONG_CHV           0x8010006B
#define PIN_QUALITY_POLICY_ERROR    0x8010002A

/* Provider */
#define PROV_GOST_2012_256          80
#define CRYPT_VERIFYCONTEXT         0xF0000000
#define CRYPT_NEWKEYSET             0x8
#define CRYPT_DELETEKEYSET          0x10
#define CRYPT_SILENT                0x40
#define CRYPT_FIRST                 1
#define CRYPT_NEXT                  2
#define PP_ENUMCONTAINERS           2
#define PP_KEYEXCHANGE_PIN          32
#define PP_SIGNATURE_PIN            33
#define PP_CONTAINER_ATTR_92        92
#define PP_CONTAINER_ATTR_93        93
#define PP_CHANGE_PIN               108

/* Keys */
#define AT_KEYEXCHANGE              1
#define AT_SIGNATURE                2
#define CRYPT_EXPORTABLE            1
#define CRYPT_PREGEN                0x40
#define KP_ALGID                    7
#define KP_X                        14
#define KP_CERTIFICATE              26
#define KP_DHOID                    106
#define PUBLICKEYBLOB               6
#define PRIVATEKEYBLOB              7
#define CALG_DH_GR3410_12_256_EPHEM 0xAA47
#define CALG_PRO12_EXPORT           0x6621

/* Hashes */
#define CALG_GR3411_2012_256        0x8021
#define CALG_GR3411_2012_512        0x8022
#define HP_HASHVAL                  2

/* Certificates, stores, messages */
#define X509_ASN_ENCODING           0x1
#define PKCS_7_ASN_ENCODING         0x10000
#define CERT_STORE_ADD_REPLACE_EXISTING 3
#define CERT_KEY_PROV_INFO_PROP_ID  2
#define CMSG_SIGNED                 2
#define CMSG_DETACHED_FLAG          4
#define CMSG_CONTENT_PARAM          2

#define OID_GOST_2012_256_KEY       "1.2.643.7.1.1.1.1"
#define OID_GOST_2012_512_KEY       "1.2.643.7.1.1.1.2"
#define OID_GOST_3411_2012_256      "1.2.643.7.1.1.2.2"
#define OID_GOST_3411_2012_512      "1.2.643.7.1.1.2.3"

/* The exported functions that the signing part (msg.c) calls across the library. */
void capi_set_error(DWORD err);           /* the thread's last error (internal) */
EXPORT DWORD GetLastError(void);
/* HP_HASHVAL: the digest bytes as OpenSSL gives them (= the CMS messageDigest). CryptSignHash
 * (also exported as CryptSignHashW): the GOST engine's signature of that value, s || r each
 * big-endian as CMS holds it, returned reversed (CryptoAPI's little-endian order). */
EXPORT BOOL CryptCreateHash(HCRYPTPROV hProv, ALG_ID Algid, HCRYPTKEY hKey, DWORD dwFlags, HCRYPTHASH *phHash);
EXPORT BOOL CryptHashData(HCRYPTHASH hHash, const BYTE *pbData, DWORD dwDataLen, DWORD dwFlags);
EXPORT BOOL CryptGetHashParam(HCRYPTHASH hHash, DWORD dwParam, BYTE *pbData, DWORD *pdwDataLen, DWORD dwFlags);
EXPORT BOOL CryptSignHash(HCRYPTHASH hHash, DWORD dwKeySpec, LPCWSTR sDescription, DWORD dwFlags, BYTE *pbSignature, DWORD *pdwSigLen);
EXPORT BOOL CryptDestroyHash(HCRYPTHASH hHash);

#endif
