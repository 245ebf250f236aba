/*
 * Stand-in for the CryptoPro CSP's CryptoAPI (libcapi10): provider contexts, key containers,
 * PINs, keys and the ephemeral-key copy of CryptoManager.CopyContainerKey, hashes and GOST
 * R 34.10-2012 signatures, PFX import, certificate stores and contexts. Written from the
 * library's callers; the GOST algorithms come from OpenSSL's GOST engine ("gost").
 *
 * Storage ($CSP_STANDIN_DIR, else ./csp-standin), names percent-encoded UTF-8:
 *   containers/NAME/  key1.pem key2.pem (PKCS#8 by key spec), cert1.der cert2.der (the key's
 *                     certificate), exp1 exp2 (key exportable), pin (Streebog-256 of the PIN),
 *                     a92 a93 (DWORD attributes)
 *   stores/NAME/      SHA1.cer (certificate), SHA1.prov (CERT_KEY_PROV_INFO: "spec type flags name")
 * Byte orders: HP_HASHVAL is the Streebog digest as OpenSSL gives it (the CMS messageDigest).
 * The engine signs that digest as is (it reads it as a little-endian number itself) and writes
 * s || r, each big-endian: the form CMS holds. CryptSignHash returns it reversed (r || s, each
 * little-endian), the CryptoAPI order; msg.c reverses it back into the CMS SignerInfo.
 * Own blob formats: PUBLICKEYBLOB "PUB1" + DER SubjectPublicKeyInfo; PRIVATEKEYBLOB "PRV1",
 * key spec, export algid (LE DWORDs), IV[12], tag[16], AES-256-GCM of the PKCS#8 DER under the
 * agreement key, which is VKO GOST R 34.10-2012 (own ephemeral private, peer's public, fixed
 * UKM). A blob of another exchange fails the tag check (NTE_BAD_DATA).
 */
#define _GNU_SOURCE
#define OPENSSL_API_COMPAT 0x10101000L
#include <dirent.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <openssl/engine.h>
#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/pkcs12.h>
#include <openssl/rand.h>
#include <openssl/x509.h>
#include <openssl/x509v3.h>
#include "capi.h"

#define NTE_BAD_KEY_STATE       0x8009000B
#define NTE_BAD_HASH_STATE      0x8009000C
#define SCARD_E_NO_SUCH_CERTIFICATE 0x8010002C
#define CRYPT_E_NOT_FOUND       0x80092004
#define CRYPT_E_EXISTS          0x80092005
#define CRYPT_E_BAD_ENCODE      0x80092002
#define CRYPT_E_NO_KEY_PROPERTY 0x8009200B
#define E_INVALIDARG            0x80070057
#define DEFAULT_DHOID "1.2.643.7.1.2.1.1.1"      /* id-tc26-gost-3410-12-256-paramSetA */
#define MAXP 4096

enum { M_PROV = 0x766f7270, M_KEY = 0x2079656b, M_HASH = 0x68736168, M_STORE = 0x726f7473, M_CERT = 0x74726563 };
enum { K_USER, K_EPH, K_AGREE };

typedef struct { uint32_t magic; int refs; char *name, *pin, **list; int nlist, pos; DWORD enumlen; } prov;
typedef struct { uint32_t magic; int type; prov *p; DWORD spec; EVP_PKEY *pk; char dhoid[64]; BYTE kek[32]; ALG_ID alg; } key;
typedef struct { uint32_t magic; prov *p; ALG_ID alg; EVP_MD_CTX *md; BYTE val[64]; DWORD n; int done; } hash;
typedef struct chunk { struct chunk *next; } chunk;
typedef struct cctx {
    CERT_CONTEXT c;                              /* first: the pointer the caller holds */
    uint32_t magic; int refs;
    CERT_INFO info;
    struct store *st;                            /* the store whose list holds it, or NULL */
    char *file;                                  /* persisted as FILE.cer / FILE.prov, or NULL */
    BYTE sha1[20];
    char *kpname; DWORD kpspec, kptype, kpflags;  /* CERT_KEY_PROV_INFO_PROP_ID, kpname NULL: unset */
    chunk *mem;
    struct cctx *next;
} cctx;
typedef struct store { uint32_t magic; char *dir; cctx *head; } store;

/* ---- errors, lock, engine ---- */
static __thread DWORD last_error;
void capi_set_error(DWORD err) { last_error = err; }
EXPORT DWORD GetLastError(void) { return last_error; }
#define FAIL(e) do { capi_set_error(e); return 0; } while (0)

static pthread_mutex_t big = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static void unlock_p(pthread_mutex_t **m) { pthread_mutex_unlock(*m); }
#define LOCKED pthread_mutex_t *lk_ __attribute__((cleanup(unlock_p))) = (pthread_mutex_lock(&big), &big)

static ENGINE *eng;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static void load_engine(void)
{
    ENGINE *e = ENGINE_by_id("gost");
    if (e && ENGINE_init(e) && ENGINE_set_default(e, ENGINE_METHOD_ALL)) eng = e;
}
static int gost(void) { pthread_once(&once, load_engine); return eng != NULL; }

/* ---- names and files ---- */
static char *w2u(const wchar_t *w)             /* UTF-32 to UTF-8, malloc'd */
{
    char *s = malloc(wcslen(w) * 4 + 1), *p = s;
    for (; *w; w++) {
        uint32_t c = (uint32_t)*w;
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
        else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | (c >> 12 & 63)); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
    }
    *p = 0;
    return s;
}
static size_t to1251(const char *s, char *out) /* UTF-8 to code page 1251 (Cyrillic, ASCII, else '?') */
{
    size_t n = 0;
    for (const unsigned char *p = (const unsigned char *)s; *p; ) {
        uint32_t c = *p++; int k = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (k) c &= 0x3F >> k;
        while (k-- && (*p & 0xC0) == 0x80) c = c << 6 | (*p++ & 63);
        char b = c < 0x80 ? (char)c : c >= 0x410 && c <= 0x44F ? (char)(c - 0x410 + 0xC0)
               : c == 0x401 ? (char)0xA8 : c == 0x451 ? (char)0xB8 : '?';
        if (out) out[n] = b;
        n++;
    }
    return n;
}
static const char *root(void) { const char *d = getenv("CSP_STANDIN_DIR"); return d && *d ? d : "csp-standin"; }
/* ROOT/kind/ENC(name)[/file]; with mk the folders are created */
static char *pth(char *buf, const char *kind, const char *name, const char *file, int mk)
{
    int n = snprintf(buf, MAXP, "%s", root());
    if (mk) mkdir(buf, 0700);
    n += snprintf(buf + n, MAXP - n, "/%s", kind);
    if (mk) mkdir(buf, 0700);
    if (!name) return buf;
    buf[n++] = '/';
    for (const unsigned char *p = (const unsigned char *)name; *p && n < MAXP - 200; p++)
        n += (p[0] >= '0' && p[0] <= '9') || ((p[0] | 32) >= 'a' && (p[0] | 32) <= 'z') || p[0] == '_' || p[0] == '-'
             ? (buf[n] = (char)*p, 1) : sprintf(buf + n, "%%%02X", *p);
    buf[n] = 0;
    if (mk) mkdir(buf, 0700);
    if (file) snprintf(buf + n, MAXP - n, "/%s", file);
    return buf;
}
static char *decname(const char *e)
{
    char *s = malloc(strlen(e) + 1), *p = s;
    unsigned v;
    for (; *e; e++) if (*e == '%' && sscanf(e + 1, "%2X", &v) == 1) *p++ = (char)v, e += 2; else *p++ = *e;
    *p = 0;
    return s;
}
static BYTE *rd(const char *path, size_t *n)  /* a whole regular file, NULL when there is none */
{
    FILE *f = fopen(path, "rb"); struct stat st;
    if (f && (fstat(fileno(f), &st) || !S_ISREG(st.st_mode))) fclose(f), f = NULL;
    if (!f) return NULL;
    BYTE *b = malloc(st.st_size + 1);
    *n = fread(b, 1, st.st_size, f); b[*n] = 0;
    fclose(f);
    return b;
}
static int wr(const char *path, const void *d, size_t n)
{
    FILE *f = fopen(path, "wb");
    if (!f) return 0;
    int ok = fwrite(d, 1, n, f) == n;
    return fclose(f) == 0 && ok;
}
static int exists(const char *path) { struct stat s; return stat(path, &s) == 0; }
static void rmtree(const char *dir)
{
    DIR *d = opendir(dir); struct dirent *e; char p[MAXP];
    while (d && (e = readdir(d))) if (e->d_name[0] != '.') snprintf(p, MAXP, "%s/%s", dir, e->d_name), unlink(p);
    if (d) closedir(d);
    rmdir(dir);
}
static const char *strip_reader(const char *n)  /* "\\.\HDIMAGE\name", "\\.\REGISTRY\name" */
{
    if (strncmp(n, "\\\\.\\", 4)) return n;
    const char *s = strchr(n + 4, '\\');
    return s ? s + 1 : n + 4;
}
static BOOL ret_data(void *buf, DWORD *len, const void *d, DWORD n)
{
    if (!len) FAIL(ERROR_INVALID_PARAMETER);
    if (buf && *len < n) { *len = n; FAIL(ERROR_MORE_DATA); }
    if (buf && n) memcpy(buf, d, n);
    *len = n;
    return 1;
}
static void pin_hash(const char *pin, BYTE out[32])
{
    unsigned n = 32;
    EVP_Digest(pin, strlen(pin), out, &n, EVP_get_digestbynid(NID_id_GostR3411_2012_256), NULL);
}

/* ---- keys on disk ---- */
static char *kfile(char *buf, const prov *p, const char *what, DWORD spec)
{
    char f[16]; snprintf(f, sizeof f, "%s%u%s", what, spec, !strcmp(what, "key") ? ".pem" : !strcmp(what, "cert") ? ".der" : "");
    return pth(buf, "containers", p->name, f, 0);
}
static EVP_PKEY *load_key(const prov *p, DWORD spec)
{
    char f[MAXP]; FILE *fp = p->name ? fopen(kfile(f, p, "key", spec), "r") : NULL;
    if (!fp) return NULL;
    EVP_PKEY *k = PEM_read_PrivateKey(fp, NULL, NULL, NULL);
    fclose(fp);
    return k;
}
static int save_key(const prov *p, DWORD spec, EVP_PKEY *k, int exportable)
{
    char f[MAXP]; FILE *fp = fopen(kfile(f, p, "key", spec), "w");
    if (!fp) return 0;
    int ok = PEM_write_PrivateKey(fp, k, NULL, NULL, 0, NULL, NULL);
    ok = (fclose(fp) == 0) && ok;
    unlink(kfile(f, p, "cert", spec));            /* a new key: the old certificate is not its own */
    if (exportable) wr(kfile(f, p, "exp", spec), "", 0); else unlink(kfile(f, p, "exp", spec));
    return ok;
}
static int pin_ok(const prov *p)               /* the handle holds the container's PIN, or there is none */
{
    char f[MAXP]; size_t n; BYTE *h = rd(pth(f, "containers", p->name, "pin", 0), &n), mine[32];
    if (!h) return 1;
    int ok = p->pin && (pin_hash(p->pin, mine), n == 32 && !memcmp(h, mine, 32));
    free(h);
    return ok;
}

/* ---- provider contexts ---- */
static void prov_unref(prov *p)
{
    if (!p || --p->refs) return;
    for (int i = 0; i < p->nlist; i++) free(p->list[i]);
    free(p->list); free(p->name); free(p->pin); p->magic = 0; free(p);
}
static prov *P(HCRYPTPROV h) { prov *p = (prov *)h; return p && p->magic == M_PROV ? p : NULL; }
static key *K(HCRYPTKEY h) { key *k = (key *)h; return k && k->magic == M_KEY ? k : NULL; }
static hash *H(HCRYPTHASH h) { hash *x = (hash *)h; return x && x->magic == M_HASH ? x : NULL; }

/* name: UTF-8, reader prefix stripped, NULL for none */
static BOOL acquire(HCRYPTPROV *ph, const char *name, DWORD type, DWORD flags)
{
    char d[MAXP];
    if (!ph) FAIL(ERROR_INVALID_PARAMETER);
    *ph = 0;
    if (type != PROV_GOST_2012_256 && type != 81) FAIL(NTE_PROV_TYPE_NOT_DEF);
    if (flags & ~(CRYPT_VERIFYCONTEXT | CRYPT_NEWKEYSET | CRYPT_DELETEKEYSET | CRYPT_SILENT | 0x20)) FAIL(NTE_BAD_FLAGS);
    if (!gost()) FAIL(NTE_FAIL);
    if ((flags & CRYPT_VERIFYCONTEXT) == CRYPT_VERIFYCONTEXT) name = NULL;
    else {
        if (!name || !*name) FAIL(NTE_BAD_KEYSET);
        pth(d, "containers", name, NULL, 0);
        if (flags & CRYPT_NEWKEYSET) {
            if (exists(d)) FAIL(NTE_EXISTS);
            if (!exists(pth(d, "containers", name, NULL, 1))) FAIL(NTE_FAIL);
        } else if (!exists(d)) FAIL(NTE_BAD_KEYSET);
        if (flags & CRYPT_DELETEKEYSET) { rmtree(d); return 1; }
    }
    prov *p = calloc(1, sizeof *p);
    p->magic = M_PROV; p->refs = 1; p->name = name ? strdup(name) : NULL;
    *ph = (HCRYPTPROV)p;
    return 1;
}

EXPORT BOOL CryptAcquireContextW(HCRYPTPROV *ph, LPCWSTR cont, LPCWSTR provName, DWORD type, DWORD flags)
{
    LOCKED;
    (void)provName;
    char *u = cont ? w2u(cont) : NULL;
    BOOL r = acquire(ph, u ? strip_reader(u) : NULL, type, flags);
    free(u);
    return r;
}

EXPORT BOOL CryptReleaseContext(HCRYPTPROV h, DWORD flags)
{
    LOCKED;
    prov *p = P(h);
    (void)flags;
    if (!p) FAIL(ERROR_INVALID_PARAMETER);
    prov_unref(p);
    return 1;
}

static int cmpstr(const void *a, const void *b) { return strcmp(*(char *const *)a, *(char *const *)b); }

EXPORT BOOL CryptGetProvParam(HCRYPTPROV h, DWORD param, BYTE *buf, DWORD *len, DWORD flags)
{
    LOCKED;
    prov *p = P(h);
    char f[MAXP];
    if (!p || !len) FAIL(ERROR_INVALID_PARAMETER);
    if (param == PP_ENUMCONTAINERS) {
        if ((flags & CRYPT_FIRST) || !p->list) {   /* a fresh snapshot of the names */
            for (int i = 0; i < p->nlist; i++) free(p->list[i]);
            free(p->list); p->list = NULL; p->nlist = p->pos = 0; p->enumlen = 1;
            DIR *d = opendir(pth(f, "containers", NULL, NULL, 0)); struct dirent *e;
            while (d && (e = readdir(d))) {
                if (e->d_name[0] == '.') continue;
                p->list = realloc(p->list, (p->nlist + 1) * sizeof *p->list);
                p->list[p->nlist] = decname(e->d_name);
                DWORD l = (DWORD)to1251(p->list[p->nlist++], NULL) + 1;
                if (l > p->enumlen) p->enumlen = l;
            }
            if (d) closedir(d);
            if (p->nlist) qsort(p->list, p->nlist, sizeof *p->list, cmpstr);
        }
        if (p->pos >= p->nlist) FAIL(ERROR_NO_MORE_ITEMS);
        if (!buf) { *len = p->enumlen; return 1; }
        DWORD n = (DWORD)to1251(p->list[p->pos], NULL) + 1;   /* the bytes this name takes */
        if (*len < n) { *len = n; FAIL(ERROR_MORE_DATA); }
        to1251(p->list[p->pos++], (char *)buf);
        buf[n - 1] = 0;
        *len = n;
        return 1;
    }
    if (param == PP_CONTAINER_ATTR_92 || param == PP_CONTAINER_ATTR_93) {
        if (!p->name) FAIL(NTE_BAD_KEYSET);
        char a[8]; size_t n; DWORD v = 0;
        snprintf(a, sizeof a, "a%u", param);
        BYTE *b = rd(pth(f, "containers", p->name, a, 0), &n);
        if (b && n == 4) memcpy(&v, b, 4);
        free(b);
        return ret_data(buf, len, &v, 4);
    }
    FAIL(NTE_BAD_TYPE);
}

EXPORT BOOL CryptSetProvParam(HCRYPTPROV h, DWORD param, const BYTE *data, DWORD flags)
{
    LOCKED;
    prov *p = P(h);
    char f[MAXP];
    (void)flags;
    if (!p) FAIL(ERROR_INVALID_PARAMETER);
    if (!p->name) FAIL(NTE_BAD_KEYSET);
    if (!exists(pth(f, "containers", p->name, NULL, 0))) FAIL(NTE_BAD_KEYSET);
    if (param == PP_KEYEXCHANGE_PIN || param == PP_SIGNATURE_PIN) {
        free(p->pin); p->pin = NULL;
        if (!data) return 1;                     /* a null PIN clears the handle's */
        p->pin = strdup((const char *)data);
        if (!pin_ok(p)) { free(p->pin); p->pin = NULL; FAIL(SCARD_W_WRONG_CHV); }
        return 1;
    }
    if (param == PP_CHANGE_PIN) {
        const CRYPT_PIN_PARAM *pp = (const CRYPT_PIN_PARAM *)data;
        BYTE hv[32];
        if (!pp || pp->type != 0) FAIL(ERROR_INVALID_PARAMETER);
        if (!pp->dest.passwd || !*pp->dest.passwd) FAIL(PIN_QUALITY_POLICY_ERROR);
        if (!pin_ok(p)) FAIL(NTE_SILENT_CONTEXT);
        pin_hash(pp->dest.passwd, hv);
        if (!wr(pth(f, "containers", p->name, "pin", 0), hv, 32)) FAIL(NTE_FAIL);
        free(p->pin); p->pin = strdup(pp->dest.passwd);
        return 1;
    }
    if (param == PP_CONTAINER_ATTR_92 || param == PP_CONTAINER_ATTR_93) {
        char a[8];
        snprintf(a, sizeof a, "a%u", param);
        if (!data) FAIL(ERROR_INVALID_PARAMETER);
        if (!wr(pth(f, "containers", p->name, a, 0), data, 4)) FAIL(NTE_FAIL);
        return 1;
    }
    FAIL(NTE_BAD_TYPE);
}

/* ---- keys ---- */
static key *key_new(int type, prov *p)
{
    key *k = calloc(1, sizeof *k);
    k->magic = M_KEY; k->type = type; k->p = p;
    if (p) p->refs++;
    return k;
}
static int gen_eph(key *k)
{
    EVP_PKEY_CTX *c = EVP_PKEY_CTX_new_id(NID_id_GostR3410_2012_256, NULL);
    int ok = c && EVP_PKEY_keygen_init(c) > 0 && EVP_PKEY_CTX_ctrl_str(c, "paramset", k->dhoid) > 0
             && EVP_PKEY_keygen(c, &k->pk) > 0;
    EVP_PKEY_CTX_free(c);
    return ok;
}

EXPORT BOOL CryptGetUserKey(HCRYPTPROV h, DWORD spec, HCRYPTKEY *pk)
{
    LOCKED;
    prov *p = P(h);
    char f[MAXP];
    if (!p || !pk) FAIL(ERROR_INVALID_PARAMETER);
    *pk = 0;
    if (!p->name || (spec != AT_KEYEXCHANGE && spec != AT_SIGNATURE) || !exists(kfile(f, p, "key", spec))) FAIL(NTE_NO_KEY);
    key *k = key_new(K_USER, p);
    k->spec = spec;
    *pk = (HCRYPTKEY)k;
    return 1;
}

EXPORT BOOL CryptGenKey(HCRYPTPROV h, ALG_ID alg, DWORD flags, HCRYPTKEY *pk)
{
    LOCKED;
    if (!P(h) || !pk) FAIL(ERROR_INVALID_PARAMETER);
    *pk = 0;
    if (alg != CALG_DH_GR3410_12_256_EPHEM) FAIL(NTE_BAD_ALGID);
    key *k = key_new(K_EPH, NULL);
    strcpy(k->dhoid, DEFAULT_DHOID);
    if (!(flags & CRYPT_PREGEN) && !gen_eph(k)) { free(k); FAIL(NTE_FAIL); }
    *pk = (HCRYPTKEY)k;
    return 1;
}

EXPORT BOOL CryptDestroyKey(HCRYPTKEY h)
{
    LOCKED;
    key *k = K(h);
    if (!k) FAIL(ERROR_INVALID_PARAMETER);
    EVP_PKEY_free(k->pk); prov_unref(k->p);
    OPENSSL_cleanse(k, sizeof *k); free(k);
    return 1;
}

EXPORT BOOL CryptGetKeyParam(HCRYPTKEY h, DWORD param, BYTE *buf, DWORD *len, DWORD flags)
{
    LOCKED;
    key *k = K(h);
    char f[MAXP];
    (void)flags;
    if (!k || !len) FAIL(ERROR_INVALID_PARAMETER);
    if (param == KP_CERTIFICATE && k->type == K_USER) {
        size_t n; BYTE *b = rd(kfile(f, k->p, "cert", k->spec), &n);
        if (!b) FAIL(SCARD_E_NO_SUCH_CERTIFICATE);
        BOOL r = ret_data(buf, len, b, (DWORD)n);
        free(b);
        return r;
    }
    if (param == KP_DHOID && k->type == K_EPH) return ret_data(buf, len, k->dhoid, (DWORD)strlen(k->dhoid) + 1);
    if (param == KP_ALGID) {
        DWORD a = k->type == K_AGREE ? k->alg : k->type == K_EPH ? CALG_DH_GR3410_12_256_EPHEM
                : k->spec == AT_SIGNATURE ? 0x2E49 : 0xAA46;
        return ret_data(buf, len, &a, 4);
    }
    FAIL(NTE_BAD_TYPE);
}

EXPORT BOOL CryptSetKeyParam(HCRYPTKEY h, DWORD param, const BYTE *data, DWORD flags)
{
    LOCKED;
    key *k = K(h);
    char f[MAXP];
    (void)flags;
    if (!k) FAIL(ERROR_INVALID_PARAMETER);
    if (param == KP_CERTIFICATE && k->type == K_USER) {
        const BYTE *q = data; X509 *x = NULL; size_t n;
        if (!data || !(x = d2i_X509(NULL, &q, 0x100000))) FAIL(NTE_BAD_DATA);
        n = q - data; X509_free(x);
        if (!wr(kfile(f, k->p, "cert", k->spec), data, n)) FAIL(NTE_FAIL);
        return 1;
    }
    if (param == KP_DHOID && k->type == K_EPH) {
        if (k->pk) FAIL(NTE_BAD_KEY_STATE);
        if (!data || strlen((const char *)data) >= sizeof k->dhoid || OBJ_txt2nid((const char *)data) == NID_undef) FAIL(NTE_BAD_DATA);
        strcpy(k->dhoid, (const char *)data);
        return 1;
    }
    if (param == KP_X && k->type == K_EPH) {     /* null: generate the pre-generated key now */
        if (k->pk) FAIL(NTE_BAD_KEY_STATE);
        if (data) FAIL(NTE_BAD_DATA);
        if (!gen_eph(k)) FAIL(NTE_FAIL);
        return 1;
    }
    if (param == KP_ALGID && k->type == K_AGREE) {
        if (!data) FAIL(ERROR_INVALID_PARAMETER);
        memcpy(&k->alg, data, 4);
        return 1;
    }
    FAIL(NTE_BAD_TYPE);
}

static const BYTE UKM[8] = { 1, 2, 3, 4, 5, 6, 7, 8 };
static void le32(BYTE *b, DWORD v) { for (int i = 0; i < 4; i++) b[i] = (BYTE)(v >> 8 * i); }

EXPORT BOOL CryptExportKey(HCRYPTKEY hk, HCRYPTKEY hexp, DWORD type, DWORD flags, BYTE *buf, DWORD *len)
{
    LOCKED;
    key *k = K(hk), *x = K(hexp);
    char f[MAXP];
    BYTE *der = NULL, *out = NULL;
    int n;
    (void)flags;
    if (!k || !len) FAIL(ERROR_INVALID_PARAMETER);
    if (type == PUBLICKEYBLOB) {
        EVP_PKEY *pk = k->type == K_USER ? load_key(k->p, k->spec) : k->type == K_EPH ? k->pk : NULL;
        if (!pk) FAIL(NTE_BAD_KEY_STATE);
        n = i2d_PUBKEY(pk, &der);
        if (k->type == K_USER) EVP_PKEY_free(pk);
        if (n <= 0) FAIL(NTE_FAIL);
        out = malloc(n + 4); memcpy(out, "PUB1", 4); memcpy(out + 4, der, n); n += 4;
    } else if (type == PRIVATEKEYBLOB) {
        if (k->type != K_USER || !x || x->type != K_AGREE) FAIL(NTE_BAD_KEY);
        if (!exists(kfile(f, k->p, "exp", k->spec))) FAIL(NTE_BAD_KEY_STATE);
        if (!pin_ok(k->p)) FAIL(NTE_SILENT_CONTEXT);
        EVP_PKEY *pk = load_key(k->p, k->spec);
        PKCS8_PRIV_KEY_INFO *p8 = pk ? EVP_PKEY2PKCS8(pk) : NULL;
        int l = p8 ? i2d_PKCS8_PRIV_KEY_INFO(p8, &der) : 0, m;
        EVP_PKEY_free(pk); PKCS8_PRIV_KEY_INFO_free(p8);
        if (l <= 0) FAIL(NTE_NO_KEY);
        out = malloc(40 + l);
        memcpy(out, "PRV1", 4); le32(out + 4, k->spec); le32(out + 8, x->alg);
        EVP_CIPHER_CTX *c = EVP_CIPHER_CTX_new();
        int ok = RAND_bytes(out + 12, 12) > 0 && EVP_EncryptInit_ex(c, EVP_aes_256_gcm(), NULL, x->kek, out + 12)
                 && EVP_EncryptUpdate(c, NULL, &m, out, 12) && EVP_EncryptUpdate(c, out + 40, &m, der, l)
                 && EVP_EncryptFinal_ex(c, out + 40 + m, &m) && EVP_CIPHER_CTX_ctrl(c, EVP_CTRL_GCM_GET_TAG, 16, out + 24);
        EVP_CIPHER_CTX_free(c);
        OPENSSL_cleanse(der, l);
        n = 40 + l;
        if (!ok) { free(out); OPENSSL_free(der); FAIL(NTE_FAIL); }
    } else FAIL(NTE_BAD_TYPE);
    OPENSSL_free(der);
    BOOL r = ret_data(buf, len, out, n);
    free(out);
    return r;
}

EXPORT BOOL CryptImportKey(HCRYPTPROV h, const BYTE *data, DWORD n, HCRYPTKEY hpub, DWORD flags, HCRYPTKEY *pk)
{
    LOCKED;
    prov *p = P(h);
    key *x = K(hpub);
    if (!p || !pk || !data) FAIL(ERROR_INVALID_PARAMETER);
    *pk = 0;
    if (n > 4 && !memcmp(data, "PUB1", 4)) {   /* the peer's ephemeral public key: an agreement key */
        const BYTE *q = data + 4;
        EVP_PKEY *peer = d2i_PUBKEY(NULL, &q, n - 4);
        if (!peer) FAIL(NTE_BAD_DATA);
        if (!x || x->type != K_EPH || !x->pk) { EVP_PKEY_free(peer); FAIL(NTE_BAD_KEY); }
        key *a = key_new(K_AGREE, NULL);
        size_t kl = 32;
        EVP_PKEY_CTX *c = EVP_PKEY_CTX_new(x->pk, NULL);
        int ok = c && EVP_PKEY_derive_init(c) > 0 && EVP_PKEY_CTX_ctrl(c, -1, -1, EVP_PKEY_CTRL_SET_IV, 8, (void *)UKM) > 0
                 && EVP_PKEY_derive_set_peer(c, peer) > 0 && EVP_PKEY_derive(c, a->kek, &kl) > 0 && kl == 32;
        EVP_PKEY_CTX_free(c); EVP_PKEY_free(peer);
        if (!ok) { free(a); FAIL(NTE_BAD_DATA); }
        a->alg = 0x661F;                           /* CALG_PRO_EXPORT until KP_ALGID is set */
        *pk = (HCRYPTKEY)a;
        return 1;
    }
    if (n > 40 && !memcmp(data, "PRV1", 4)) {  /* a private key wrapped under an agreement key */
        DWORD spec = data[4] | data[5] << 8, alg = data[8] | data[9] << 8 | data[10] << 16 | (DWORD)data[11] << 24;
        if (!x || x->type != K_AGREE) FAIL(NTE_BAD_KEY);
        if (!p->name) FAIL(NTE_BAD_KEYSET);
        if ((spec != AT_KEYEXCHANGE && spec != AT_SIGNATURE) || alg != x->alg) FAIL(NTE_BAD_DATA);
        BYTE *der = malloc(n - 40); int m, l = 0;
        EVP_CIPHER_CTX *c = EVP_CIPHER_CTX_new();
        int ok = EVP_DecryptInit_ex(c, EVP_aes_256_gcm(), NULL, x->kek, data + 12) && EVP_DecryptUpdate(c, NULL, &m, data, 12)
                 && EVP_DecryptUpdate(c, der, &l, data + 40, n - 40)
                 && EVP_CIPHER_CTX_ctrl(c, EVP_CTRL_GCM_SET_TAG, 16, (void *)(data + 24)) && EVP_DecryptFinal_ex(c, der + l, &m) > 0;
        EVP_CIPHER_CTX_free(c);
        const BYTE *q = der;
        PKCS8_PRIV_KEY_INFO *p8 = ok ? d2i_PKCS8_PRIV_KEY_INFO(NULL, &q, l) : NULL;
        EVP_PKEY *key_ = p8 ? EVP_PKCS82PKEY(p8) : NULL;
        PKCS8_PRIV_KEY_INFO_free(p8); OPENSSL_cleanse(der, n - 40); free(der);
        if (!key_) FAIL(NTE_BAD_DATA);
        ok = save_key(p, spec, key_, flags & CRYPT_EXPORTABLE);
        EVP_PKEY_free(key_);
        if (!ok) FAIL(NTE_FAIL);
        key *k = key_new(K_USER, p);
        k->spec = spec;
        *pk = (HCRYPTKEY)k;
        return 1;
    }
    FAIL(NTE_BAD_TYPE);
}

/* ---- hashes and signatures ---- */
EXPORT BOOL CryptCreateHash(HCRYPTPROV h, ALG_ID alg, HCRYPTKEY hk, DWORD flags, HCRYPTHASH *ph)
{
    LOCKED;
    prov *p = P(h);
    (void)flags;
    if (!p || !ph) FAIL(ERROR_INVALID_PARAMETER);
    *ph = 0;
    if (hk) FAIL(NTE_BAD_KEY);
    if (alg != CALG_GR3411_2012_256 && alg != CALG_GR3411_2012_512) FAIL(NTE_BAD_ALGID);
    hash *x = calloc(1, sizeof *x);
    x->magic = M_HASH; x->p = p; x->alg = alg; x->md = EVP_MD_CTX_new();
    if (!EVP_DigestInit_ex(x->md, EVP_get_digestbynid(alg == CALG_GR3411_2012_256 ? NID_id_GostR3411_2012_256 : NID_id_GostR3411_2012_512), NULL)) {
        EVP_MD_CTX_free(x->md); free(x); FAIL(NTE_FAIL);
    }
    p->refs++;
    *ph = (HCRYPTHASH)x;
    return 1;
}

EXPORT BOOL CryptHashData(HCRYPTHASH h, const BYTE *data, DWORD n, DWORD flags)
{
    LOCKED;
    hash *x = H(h);
    (void)flags;
    if (!x || (n && !data)) FAIL(ERROR_INVALID_PARAMETER);
    if (x->done) FAIL(NTE_BAD_HASH_STATE);
    if (!EVP_DigestUpdate(x->md, data, n)) FAIL(NTE_FAIL);
    return 1;
}

static void finish(hash *x)
{
    unsigned n = 0;
    if (!x->done) EVP_DigestFinal_ex(x->md, x->val, &n), x->n = n, x->done = 1;
}

EXPORT BOOL CryptGetHashParam(HCRYPTHASH h, DWORD param, BYTE *buf, DWORD *len, DWORD flags)
{
    LOCKED;
    hash *x = H(h);
    (void)flags;
    if (!x || !len) FAIL(ERROR_INVALID_PARAMETER);
    if (param == HP_HASHVAL) { finish(x); return ret_data(buf, len, x->val, x->n); }
    if (param == 1) return ret_data(buf, len, &x->alg, 4);                 /* HP_ALGID */
    if (param == 4) { DWORD s = x->alg == CALG_GR3411_2012_256 ? 32 : 64; return ret_data(buf, len, &s, 4); }
    FAIL(NTE_BAD_TYPE);
}

EXPORT BOOL CryptDestroyHash(HCRYPTHASH h)
{
    LOCKED;
    hash *x = H(h);
    if (!x) FAIL(ERROR_INVALID_PARAMETER);
    EVP_MD_CTX_free(x->md); prov_unref(x->p);
    x->magic = 0; free(x);
    return 1;
}

EXPORT BOOL CryptSignHashW(HCRYPTHASH h, DWORD spec, LPCWSTR desc, DWORD flags, BYTE *sig, DWORD *len)
{
    LOCKED;
    hash *x = H(h);
    (void)desc; (void)flags;
    if (!x || !len) FAIL(ERROR_INVALID_PARAMETER);
    EVP_PKEY *pk = load_key(x->p, spec);
    if (!pk) FAIL(NTE_NO_KEY);
    size_t n = (size_t)EVP_PKEY_size(pk);         /* 64 for 256-bit keys, 128 for 512-bit */
    DWORD err = sig && !pin_ok(x->p) ? NTE_SILENT_CONTEXT       /* before the algorithm: SignInit's probe */
              : (n == 64) != (x->alg == CALG_GR3411_2012_256) ? NTE_BAD_ALGID
              : !sig ? 0 : *len < n ? ERROR_MORE_DATA : 0;
    if (!err && sig) {
        finish(x);
        EVP_PKEY_CTX *c = EVP_PKEY_CTX_new(pk, NULL);
        if (!c || EVP_PKEY_sign_init(c) <= 0 || EVP_PKEY_sign(c, sig, &n, x->val, x->n) <= 0) err = NTE_FAIL;
        EVP_PKEY_CTX_free(c);
        for (size_t i = 0; !err && i < n / 2; i++) { BYTE t = sig[i]; sig[i] = sig[n - 1 - i]; sig[n - 1 - i] = t; }
    }
    EVP_PKEY_free(pk);
    if (!err || err == ERROR_MORE_DATA) *len = (DWORD)n;
    if (err) FAIL(err);
    return 1;
}
EXPORT BOOL CryptSignHash(HCRYPTHASH, DWORD, LPCWSTR, DWORD, BYTE *, DWORD *) __attribute__((alias("CryptSignHashW")));

/* ---- certificate contexts ---- */
static void *cmem(cctx *c, const void *d, size_t n)
{
    chunk *k = malloc(sizeof *k + n + 1);
    k->next = c->mem; c->mem = k;
    if (d) memcpy(k + 1, d, n);
    ((char *)(k + 1))[n] = 0;
    return k + 1;
}
static LPSTR oidstr(cctx *c, const ASN1_OBJECT *o)
{
    char b[128]; int n = OBJ_obj2txt(b, sizeof b, o, 1);
    return cmem(c, b, n > 0 ? n : 0);
}
static void blob_der(cctx *c, CRYPT_DATA_BLOB *b, int n, unsigned char **der)  /* *der read after i2d set it */
{
    if (n > 0) b->pbData = cmem(c, *der, n), b->cbData = n;
    OPENSSL_free(*der); *der = NULL;
}
static void params(cctx *c, CRYPT_OBJID_BLOB *b, const X509_ALGOR *a)
{
    const ASN1_OBJECT *o; int t; const void *v; unsigned char *der = NULL;
    X509_ALGOR_get0(&o, &t, &v, a);
    if (t == V_ASN1_UNDEF || t == -1) return;
    ASN1_TYPE *at = ASN1_TYPE_new();
    ASN1_TYPE_set1(at, t, v);
    blob_der(c, b, i2d_ASN1_TYPE(at, &der), &der);
    ASN1_TYPE_free(at);
}
static void filetime(FILETIME *ft, const ASN1_TIME *t)
{
    struct tm tm; memset(&tm, 0, sizeof tm);
    ASN1_TIME_to_tm(t, &tm);
    uint64_t v = ((uint64_t)timegm(&tm) + 11644473600ULL) * 10000000ULL;
    ft->dwLowDateTime = (DWORD)v; ft->dwHighDateTime = (DWORD)(v >> 32);
}
static void cert_unref(cctx *c)
{
    if (!c || --c->refs) return;
    while (c->mem) { chunk *k = c->mem; c->mem = k->next; free(k); }
    free(c->file); free(c->kpname); c->magic = 0; free(c);
}
static cctx *C(const void *p) { cctx *c = (cctx *)p; return c && c->magic == M_CERT ? c : NULL; }

static cctx *cert_new(const BYTE *der, DWORD n)
{
    const BYTE *q = der;
    X509 *x = d2i_X509(NULL, &q, n);
    if (!x) return NULL;
    cctx *c = calloc(1, sizeof *c);
    CERT_INFO *i = &c->info;
    unsigned char *d = NULL;
    const ASN1_OBJECT *o; const unsigned char *pk; int pl; X509_ALGOR *alg; const X509_ALGOR *sa;
    c->magic = M_CERT; c->refs = 1;
    c->c.dwCertEncodingType = X509_ASN_ENCODING | PKCS_7_ASN_ENCODING;
    c->c.pbCertEncoded = cmem(c, der, q - der); c->c.cbCertEncoded = (DWORD)(q - der); c->c.pCertInfo = i;
    EVP_Digest(der, q - der, c->sha1, NULL, EVP_sha1(), NULL);
    i->dwVersion = (DWORD)X509_get_version(x);
    const ASN1_INTEGER *sn = X509_get0_serialNumber(x);   /* DER content bytes, reversed */
    int l = i2d_ASN1_INTEGER((ASN1_INTEGER *)sn, &d), h = l > 1 && (d[1] & 0x80) ? 2 + (d[1] & 0x7F) : 2;
    i->SerialNumber.cbData = l - h; i->SerialNumber.pbData = cmem(c, NULL, l - h);
    for (int k = 0; k < l - h; k++) i->SerialNumber.pbData[k] = d[l - 1 - k];
    OPENSSL_free(d);
    X509_get0_signature(NULL, &sa, x);
    X509_ALGOR_get0(&o, NULL, NULL, sa);
    i->SignatureAlgorithm.pszObjId = oidstr(c, o); params(c, &i->SignatureAlgorithm.Parameters, sa);
    d = NULL; blob_der(c, &i->Issuer, i2d_X509_NAME(X509_get_issuer_name(x), &d), &d);
    blob_der(c, &i->Subject, i2d_X509_NAME(X509_get_subject_name(x), &d), &d);
    filetime(&i->NotBefore, X509_get0_notBefore(x)); filetime(&i->NotAfter, X509_get0_notAfter(x));
    X509_PUBKEY_get0_param(NULL, &pk, &pl, &alg, X509_get_X509_PUBKEY(x));
    X509_ALGOR_get0(&o, NULL, NULL, alg);
    i->SubjectPublicKeyInfo.Algorithm.pszObjId = oidstr(c, o); params(c, &i->SubjectPublicKeyInfo.Algorithm.Parameters, alg);
    i->SubjectPublicKeyInfo.PublicKey.pbData = cmem(c, pk, pl); i->SubjectPublicKeyInfo.PublicKey.cbData = pl;
    i->cExtension = X509_get_ext_count(x);
    CERT_EXTENSION *e = i->rgExtension = cmem(c, NULL, i->cExtension * sizeof *e);
    for (DWORD k = 0; k < i->cExtension; k++) {
        X509_EXTENSION *ex = X509_get_ext(x, (int)k);
        ASN1_OCTET_STRING *v = X509_EXTENSION_get_data(ex);
        e[k].pszObjId = oidstr(c, X509_EXTENSION_get_object(ex)); e[k].fCritical = X509_EXTENSION_get_critical(ex);
        e[k].Value.pbData = cmem(c, ASN1_STRING_get0_data(v), ASN1_STRING_length(v)); e[k].Value.cbData = ASN1_STRING_length(v);
    }
    X509_free(x);
    return c;
}

EXPORT const CERT_CONTEXT *CertCreateCertificateContext(DWORD enc, const BYTE *der, DWORD n)
{
    LOCKED;
    if (!(enc & X509_ASN_ENCODING) || !der) { capi_set_error(E_INVALIDARG); return NULL; }
    gost();
    cctx *c = cert_new(der, n);
    if (!c) capi_set_error(CRYPT_E_BAD_ENCODE);
    return c ? &c->c : NULL;
}

static int save_prov(cctx *c)
{
    char f[MAXP], *s;
    if (!c->file) return 1;
    snprintf(f, MAXP, "%s.prov", c->file);
    if (!c->kpname) return unlink(f) == 0 || errno == ENOENT;
    if (asprintf(&s, "%u %u %u %s", c->kpspec, c->kptype, c->kpflags, c->kpname) < 0) return 0;
    int ok = wr(f, s, strlen(s));
    free(s);
    return ok;
}
static void set_prov(cctx *c, const char *name, DWORD spec, DWORD type, DWORD flags)
{
    free(c->kpname);
    c->kpname = name ? strdup(name) : NULL; c->kpspec = spec; c->kptype = type; c->kpflags = flags;
}

EXPORT BOOL CertSetCertificateContextProperty(const CERT_CONTEXT *ctx, DWORD id, DWORD flags, const void *pv)
{
    LOCKED;
    cctx *c = C(ctx);
    const CRYPT_KEY_PROV_INFO *kp = pv;
    (void)flags;
    if (!c || id != CERT_KEY_PROV_INFO_PROP_ID) FAIL(E_INVALIDARG);
    if (kp && !kp->pwszContainerName) FAIL(E_INVALIDARG);
    char *u = kp ? w2u(kp->pwszContainerName) : NULL;
    set_prov(c, u ? strip_reader(u) : NULL, kp ? kp->dwKeySpec : 0, kp ? kp->dwProvType : 0, kp ? kp->dwFlags : 0);
    free(u);
    if (!save_prov(c)) FAIL(NTE_FAIL);
    return 1;
}

EXPORT BOOL CryptAcquireCertificatePrivateKey(const CERT_CONTEXT *ctx, DWORD flags, void *params_, HCRYPTPROV *ph,
                                              DWORD *spec, BOOL *callerFree)
{
    LOCKED;
    cctx *c = C(ctx);
    (void)flags; (void)params_;
    if (!c || !ph) FAIL(E_INVALIDARG);
    if (!c->kpname) FAIL(CRYPT_E_NO_KEY_PROPERTY);
    BOOL ok = acquire(ph, c->kpname, PROV_GOST_2012_256, 0);
    if (!ok) return 0;
    char f[MAXP];
    if (!exists(kfile(f, P(*ph), "key", c->kpspec))) { CryptReleaseContext(*ph, 0); *ph = 0; FAIL(NTE_NO_KEY); }
    if (spec) *spec = c->kpspec;
    if (callerFree) *callerFree = 1;
    return 1;
}

/* ---- stores ---- */
static store *S(HCERTSTORE h) { store *s = h; return s && s->magic == M_STORE ? s : NULL; }
static cctx *store_put(store *s, cctx *c)     /* appends c (the list's reference) */
{
    cctx **pp = &s->head;
    while (*pp) pp = &(*pp)->next;
    *pp = c; c->st = s; c->c.hCertStore = s; c->next = NULL;
    return c;
}
static void store_drop(cctx *c)               /* removes c from its store's list and the disk */
{
    char f[MAXP];
    if (c->file) {
        snprintf(f, MAXP, "%s.cer", c->file); unlink(f);
        snprintf(f, MAXP, "%s.prov", c->file); unlink(f);
    }
    if (!c->st) return;
    for (cctx **pp = &c->st->head; *pp; pp = &(*pp)->next)
        if (*pp == c) { *pp = c->next; break; }
    c->st = NULL; c->next = NULL;
    cert_unref(c);
}
static void mkfile(store *s, cctx *c)
{
    char f[MAXP]; int n = snprintf(f, MAXP, "%s/", s->dir);
    for (int i = 0; i < 20; i++) n += snprintf(f + n, MAXP - n, "%02x", c->sha1[i]);
    free(c->file); c->file = strdup(f);
}

EXPORT HCERTSTORE CertOpenSystemStoreA(HCRYPTPROV hp, LPCSTR name)
{
    LOCKED;
    char d[MAXP], f[2 * MAXP];
    (void)hp;
    if (!name || !*name) { capi_set_error(E_INVALIDARG); return NULL; }
    gost();
    pth(d, "stores", name, NULL, 1);
    DIR *dir = opendir(d);
    if (!dir) { capi_set_error(ERROR_FILE_NOT_FOUND); return NULL; }
    store *s = calloc(1, sizeof *s);
    s->magic = M_STORE; s->dir = strdup(d);
    struct dirent *e;
    while ((e = readdir(dir))) {
        size_t l = strlen(e->d_name), n; BYTE *b;
        if (l < 5 || strcmp(e->d_name + l - 4, ".cer")) continue;
        snprintf(f, sizeof f, "%s/%s", d, e->d_name);
        cctx *c = (b = rd(f, &n)) ? cert_new(b, (DWORD)n) : NULL;
        free(b);
        if (!c) continue;
        mkfile(s, c);
        snprintf(f, sizeof f, "%s.prov", c->file);
        char *t = (char *)rd(f, &n); unsigned sp, ty, fl; int off = 0;
        if (t && sscanf(t, "%u %u %u %n", &sp, &ty, &fl, &off) == 3 && off) set_prov(c, t + off, sp, ty, fl);
        free(t);
        store_put(s, c);
    }
    closedir(dir);
    return s;
}

EXPORT BOOL CertCloseStore(HCERTSTORE h, DWORD flags)
{
    LOCKED;
    store *s = S(h);
    (void)flags;
    if (!s) return 1;
    while (s->head) { cctx *c = s->head; s->head = c->next; c->st = NULL; c->next = NULL; c->c.hCertStore = NULL; cert_unref(c); }
    free(s->dir); s->magic = 0; free(s);
    return 1;
}

EXPORT const CERT_CONTEXT *CertEnumCertificatesInStore(HCERTSTORE h, const CERT_CONTEXT *prev)
{
    LOCKED;
    store *s = S(h);
    cctx *p = C(prev), *n;
    if (!s) { capi_set_error(E_INVALIDARG); return NULL; }
    n = p ? (p->st == s ? p->next : NULL) : s->head;
    cert_unref(p);
    if (!n) { capi_set_error(CRYPT_E_NOT_FOUND); return NULL; }
    n->refs++;
    return &n->c;
}

EXPORT BOOL CertDeleteCertificateFromStore(const CERT_CONTEXT *ctx)
{
    LOCKED;
    cctx *c = C(ctx);
    if (!c) FAIL(E_INVALIDARG);
    store_drop(c);
    cert_unref(c);                                /* the caller's reference: always freed */
    return 1;
}

EXPORT BOOL CertAddCertificateContextToStore(HCERTSTORE h, const CERT_CONTEXT *ctx, DWORD disp, const CERT_CONTEXT **out)
{
    LOCKED;
    store *s = S(h);
    cctx *c = C(ctx), *old = NULL;
    char f[MAXP];
    if (out) *out = NULL;
    if (!s || !ctx || disp < 1 || disp > 4) FAIL(E_INVALIDARG);
    if (!c) c = cert_new(ctx->pbCertEncoded, ctx->cbCertEncoded); else c->refs++;
    if (!c) FAIL(CRYPT_E_BAD_ENCODE);
    for (old = s->head; old && memcmp(old->sha1, c->sha1, 20); old = old->next) ;
    if (old && disp == 1) { cert_unref(c); FAIL(CRYPT_E_EXISTS); }
    if (old && disp == 2) { cert_unref(c); old->refs++; if (out) *out = &old->c; else cert_unref(old); return 1; }
    if (old && (disp == 3 || s->dir)) store_drop(old);
    cctx *n = cert_new(c->c.pbCertEncoded, c->c.cbCertEncoded);  /* the store's own copy, properties too */
    set_prov(n, c->kpname, c->kpspec, c->kptype, c->kpflags);
    cert_unref(c);
    if (s->dir) {
        mkfile(s, n);
        snprintf(f, MAXP, "%s.cer", n->file);
        if (!wr(f, n->c.pbCertEncoded, n->c.cbCertEncoded) || !save_prov(n)) { cert_unref(n); FAIL(NTE_FAIL); }
    }
    store_put(s, n);
    if (out) { n->refs++; *out = &n->c; }
    return 1;
}

/* ---- PFX ---- */
EXPORT HCERTSTORE PFXImportCertStore(const CRYPT_DATA_BLOB *pfx, LPCWSTR pw, DWORD flags)
{
    LOCKED;
    if (!pfx || !pfx->pbData) { capi_set_error(E_INVALIDARG); return NULL; }
    if (!gost()) { capi_set_error(NTE_FAIL); return NULL; }
    const BYTE *q = pfx->pbData;
    PKCS12 *p12 = d2i_PKCS12(NULL, &q, pfx->cbData);
    if (!p12) { capi_set_error(CRYPT_E_BAD_ENCODE); return NULL; }
    char *pass = pw ? w2u(pw) : NULL, name[48], f[MAXP];
    EVP_PKEY *pk = NULL; X509 *cert = NULL; STACK_OF(X509) *ca = NULL;
    if (PKCS12_mac_present(p12) && !PKCS12_verify_mac(p12, pass, -1)) {
        if (pass && !*pass && PKCS12_verify_mac(p12, NULL, 0)) { free(pass); pass = NULL; }
        else { free(pass); PKCS12_free(p12); capi_set_error(ERROR_INVALID_PASSWORD); return NULL; }
    }
    int ok = PKCS12_parse(p12, pass, &pk, &cert, &ca);
    free(pass); PKCS12_free(p12);
    if (!ok) { capi_set_error(ERROR_INVALID_PASSWORD); return NULL; }
    store *s = calloc(1, sizeof *s);
    s->magic = M_STORE;
    if (pk) {                                     /* the key into a new container of a generated name */
        BYTE r[16]; int n = snprintf(name, sizeof name, "pfx-");
        RAND_bytes(r, sizeof r);
        for (int i = 0; i < 16; i++) n += snprintf(name + n, sizeof name - n, "%02x%s", r[i], i == 3 || i == 5 || i == 7 || i == 9 ? "-" : "");
        prov tmp = { .name = name };
        pth(f, "containers", name, NULL, 1);
        ok = save_key(&tmp, AT_KEYEXCHANGE, pk, flags & CRYPT_EXPORTABLE);
        unsigned char *d = NULL; int l = cert ? i2d_X509(cert, &d) : 0;
        if (ok && l > 0) ok = wr(kfile(f, &tmp, "cert", AT_KEYEXCHANGE), d, l);
        OPENSSL_free(d);
        if (!ok) rmtree(pth(f, "containers", name, NULL, 0));
    }
    for (int i = -1; i < (ca ? sk_X509_num(ca) : 0); i++) {
        X509 *x = i < 0 ? cert : sk_X509_value(ca, i);
        unsigned char *d = NULL; int l = x ? i2d_X509(x, &d) : 0;
        cctx *c = l > 0 ? cert_new(d, l) : NULL;
        OPENSSL_free(d);
        if (!c) continue;
        if (i < 0 && pk) set_prov(c, name, AT_KEYEXCHANGE, PROV_GOST_2012_256, 0);
        store_put(s, c);
    }
    EVP_PKEY_free(pk); X509_free(cert); sk_X509_pop_free(ca, X509_free);
    if (!ok) { CertCloseStore(s, 0); capi_set_error(NTE_FAIL); return NULL; }
    return s;
}
