/*
 * CMS messages of the CryptoAPI stand-in: AlgOIDToHashAlgOID and the CryptMsg* encoder of a
 * detached signed message (DER ContentInfo of SignedData v1 over id-data), written from the callers
 * (CryptoManager.SignInit and Sign). Hashes and signatures go through the library's own
 * CryptCreateHash/CryptHashData/CryptGetHashParam/CryptSignHash, so a failing signature (wrong
 * or missing PIN) fails the final CryptMsgUpdate with its last error kept.
 */
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "capi.h"

#define CRYPT_E_MSG_ERROR            0x80091001
#define CRYPT_E_UNKNOWN_ALGO         0x80091002
#define CRYPT_E_INVALID_MSG_TYPE     0x80091004
#define CRYPT_E_STREAM_MSG_NOT_READY 0x80091010
#define OID_DATA                     "1.2.840.113549.1.7.1"
static DWORD lasterr(void) { DWORD e = GetLastError(); if (!e) capi_set_error(e = NTE_FAIL); return e; }

typedef struct { BYTE *p; size_t n, cap; } buf;
typedef struct {
    ALG_ID alg; char *hashOid; HCRYPTPROV prov; DWORD spec; HCRYPTHASH h;
    buf issuer, serial, *auth; DWORD nauth;
} signer;
typedef struct { int done; DWORD err, ns; buf certs, out; signer *s; } msg;

/* ---- a tiny DER writer ---- */
static void put(buf *b, const void *d, size_t n)
{
    if (b->n + n > b->cap) {
        b->cap = (b->n + n) * 2 + 64;
        if (!(b->p = realloc(b->p, b->cap))) abort();
    }
    if (n) memcpy(b->p + b->n, d, n);
    b->n += n;
}
static void tlv(buf *b, int tag, const void *d, size_t n)
{
    BYTE h[6]; int k = 0, m = n > 0xFFFFFF ? 4 : n > 0xFFFF ? 3 : n > 0xFF ? 2 : 1;
    h[k++] = (BYTE)tag;
    if (n < 0x80) h[k++] = (BYTE)n;
    else for (h[k++] = 0x80 | m; m--; ) h[k++] = (BYTE)(n >> (8 * m));
    put(b, h, k); put(b, d, n);
}
static void wrap(buf *b, int tag, buf *in) { tlv(b, tag, in->p, in->n); free(in->p); memset(in, 0, sizeof *in); }

static int oid(buf *b, const char *s)         /* dotted OID to DER; 0 on bad syntax */
{
    buf c = {0}; unsigned long v, first = 0; int i = 0; char *e;
    for (; s && *s; i++, s = *e ? e + 1 : e) {
        v = strtoul(s, &e, 10);
        if (e == s || (*e && (*e != '.' || !e[1]))) break;
        if (i == 0) { first = v; continue; }
        if (i == 1) v += first * 40;
        BYTE t[10]; int k = 10;
        do { k--; t[k] = (BYTE)((v & 0x7F) | (k < 9 ? 0x80 : 0)); } while (v >>= 7);
        put(&c, t + k, 10 - k);
    }
    int ok = s && !*s && i >= 2;
    if (ok) tlv(b, 0x06, c.p, c.n);
    free(c.p);
    return ok;
}
static void algid(buf *b, const char *o) { buf c = {0}; oid(&c, o); wrap(b, 0x30, &c); }

static int cmpbuf(const void *a, const void *b)
{
    const buf *x = a, *y = b; size_t n = x->n < y->n ? x->n : y->n; int r = memcmp(x->p, y->p, n);
    return r ? r : (x->n > y->n) - (x->n < y->n);
}
/* DER SET OF (or an implicitly tagged one): the elements sorted, optionally without repeats */
static void set_of(buf *b, int tag, buf *el, size_t n, int unique)
{
    buf c = {0}, *s = malloc((n ? n : 1) * sizeof *s);
    if (!s) abort();
    memcpy(s, el, n * sizeof *s);
    qsort(s, n, sizeof *s, cmpbuf);
    for (size_t i = 0; i < n; i++)
        if (!unique || !i || cmpbuf(&s[i - 1], &s[i])) put(&c, s[i].p, s[i].n);
    wrap(b, tag, &c); free(s);
}
/* Attribute ::= SEQUENCE { type OID, values SET OF value } ; values are DER, taken as given */
static int attr(buf *b, const char *type, DWORD n, const CRYPT_ATTR_BLOB *v)
{
    buf c = {0}, *el = calloc(n ? n : 1, sizeof *el);
    if (!el) abort();
    for (DWORD i = 0; i < n; i++) el[i].p = v[i].pbData, el[i].n = v[i].cbData;
    int ok = oid(&c, type);
    set_of(&c, 0x31, el, n, 0); wrap(b, 0x30, &c); free(el);
    return ok;
}
static void attr1(buf *b, const char *type, const buf *v)
{
    CRYPT_ATTR_BLOB bl = { (DWORD)v->n, v->p }; attr(b, type, 1, &bl);
}

static void freesigner(signer *s)
{
    for (DWORD i = 0; i < s->nauth; i++) free(s->auth[i].p);
    free(s->auth); free(s->issuer.p); free(s->serial.p); free(s->hashOid);
    if (s->h) CryptDestroyHash(s->h);
}

static int attrs(buf **out, DWORD *cnt, DWORD n, const CRYPT_ATTRIBUTE *a)
{
    *cnt = n; *out = calloc(n ? n : 1, sizeof **out);
    if (!*out) abort();
    for (DWORD i = 0; i < n; i++) {
        if (!a[i].pszObjId || (a[i].cValue && !a[i].rgValue) || !attr(&(*out)[i], a[i].pszObjId, a[i].cValue, a[i].rgValue)) return 0;
    }
    return 1;
}

EXPORT LPSTR AlgOIDToHashAlgOID(HCRYPTPROV hProv, LPCSTR algOid)
{
    const char *r = !algOid ? NULL : !strcmp(algOid, OID_GOST_2012_256_KEY) ? OID_GOST_3411_2012_256
                  : !strcmp(algOid, OID_GOST_2012_512_KEY) ? OID_GOST_3411_2012_512 : NULL;
    (void)hProv;
    if (!r) { capi_set_error(NTE_BAD_ALGID); return NULL; }
    return strdup(r);                         /* the .NET marshaller frees the returned string */
}

EXPORT BOOL CryptMsgClose(HCRYPTMSG h)
{
    msg *m = h;
    if (!m) return 1;
    for (DWORD i = 0; i < m->ns; i++) freesigner(&m->s[i]);
    free(m->s); free(m->certs.p); free(m->out.p); free(m);
    return 1;
}

EXPORT HCRYPTMSG CryptMsgOpenToEncode(DWORD encType, DWORD flags, DWORD msgType, const void *pvInfo,
                                      LPSTR innerOid, void *pStreamInfo)
{
    const CMSG_SIGNED_ENCODE_INFO *in = pvInfo;
    if (msgType != CMSG_SIGNED || !(flags & CMSG_DETACHED_FLAG)) { capi_set_error(CRYPT_E_INVALID_MSG_TYPE); return NULL; }
    if (!(encType & PKCS_7_ASN_ENCODING) || !in || innerOid || pStreamInfo || (in->cSigners && !in->rgSigners)
        || (in->cCertEncoded && !in->rgCertEncoded)) { capi_set_error(ERROR_INVALID_PARAMETER); return NULL; }
    msg *m = calloc(1, sizeof *m);
    if (!m || !(m->s = calloc(in->cSigners ? in->cSigners : 1, sizeof *m->s))) abort();
    DWORD err = 0;
    for (DWORD i = 0; i < in->cCertEncoded; i++) put(&m->certs, in->rgCertEncoded[i].pbData, in->rgCertEncoded[i].cbData);
    for (DWORD i = 0; !err && i < in->cSigners; i++) {
        m->ns = i + 1;
        const CMSG_SIGNER_ENCODE_INFO *si = &in->rgSigners[i];
        signer *s = &m->s[i];
        const char *ho = si->HashAlgorithm.pszObjId;
        const CRYPT_INTEGER_BLOB *sn = si->pCertInfo ? &si->pCertInfo->SerialNumber : NULL;
        s->alg = !ho ? 0 : !strcmp(ho, OID_GOST_3411_2012_256) ? CALG_GR3411_2012_256
               : !strcmp(ho, OID_GOST_3411_2012_512) ? CALG_GR3411_2012_512 : 0;
        if (!s->alg) { err = CRYPT_E_UNKNOWN_ALGO; break; }
        if (!sn || !si->pCertInfo->Issuer.cbData) { err = ERROR_INVALID_PARAMETER; break; }
        s->hashOid = strdup(ho); s->prov = si->hCryptProv; s->spec = si->dwKeySpec;
        put(&s->issuer, si->pCertInfo->Issuer.pbData, si->pCertInfo->Issuer.cbData);
        /* the serial blob is little-endian: reverse it to a DER INTEGER, minimal, positive */
        size_t k = sn->cbData;
        while (k > 1 && !sn->pbData[k - 1] && sn->pbData[k - 2] < 0x80) k--;
        if (!k || sn->pbData[k - 1] >= 0x80) put(&s->serial, "", 1);
        while (k) put(&s->serial, &sn->pbData[--k], 1);
        if (!attrs(&s->auth, &s->nauth, si->cAuthAttr, si->rgAuthAttr)) { err = ERROR_INVALID_PARAMETER; break; }
        if (!CryptCreateHash(s->prov, s->alg, 0, 0, &s->h)) { s->h = 0; err = lasterr(); break; }
    }
    if (err) { CryptMsgClose(m); capi_set_error(err); return NULL; }
    return m;
}

/* SignerInfo of one signer, once all the content is hashed; 0 with the last error set */
static int signerinfo(msg *m, signer *s, buf *out)
{
    BYTE md[64], *sig = NULL; DWORD ml = sizeof md, sl = 0; HCRYPTHASH h = 0;
    if (!CryptGetHashParam(s->h, HP_HASHVAL, md, &ml, 0)) return 0;
    buf ct = {0}, mdv = {0}, tm = {0}, sa = {0}, c = {0}, x = {0};
    DWORD n = 0, own;
    buf *el = calloc(s->nauth + 3, sizeof *el);
    if (!el) abort();
    oid(&ct, OID_DATA); tlv(&mdv, 0x04, md, ml);
    char ts[16]; time_t now = time(NULL); struct tm g; gmtime_r(&now, &g);
    strftime(ts, sizeof ts, "%y%m%d%H%M%SZ", &g); tlv(&tm, 0x17, ts, strlen(ts));
    attr1(&el[n++], "1.2.840.113549.1.9.3", &ct);
    attr1(&el[n++], "1.2.840.113549.1.9.4", &mdv);
    attr1(&el[n++], "1.2.840.113549.1.9.5", &tm);
    for (own = n; n - own < s->nauth; n++) el[n] = s->auth[n - own];
    set_of(&sa, 0x31, el, n, 0);
    while (own) free(el[--own].p);
    free(el); free(ct.p); free(mdv.p); free(tm.p);
    /* the signature covers the DER of the signed attributes as a SET (tag 0x31) */
    int ok = CryptCreateHash(s->prov, s->alg, 0, 0, &h) && CryptHashData(h, sa.p, (DWORD)sa.n, 0)
          && CryptSignHash(h, s->spec, NULL, 0, NULL, &sl) && (sig = malloc(sl ? sl : 1))
          && CryptSignHash(h, s->spec, NULL, 0, sig, &sl);
    if (h) { DWORD e = ok ? 0 : lasterr(); CryptDestroyHash(h); if (!ok) capi_set_error(e); }
    if (ok) {
        sa.p[0] = 0xA0;                       /* [0] IMPLICIT in the SignerInfo */
        tlv(&c, 0x02, "\x01", 1);
        put(&x, s->issuer.p, s->issuer.n); tlv(&x, 0x02, s->serial.p, s->serial.n); wrap(&c, 0x30, &x);
        algid(&c, s->hashOid); put(&c, sa.p, sa.n);
        algid(&c, s->alg == CALG_GR3411_2012_256 ? OID_GOST_2012_256_KEY : OID_GOST_2012_512_KEY);
        /* CryptSignHash gives the signature little-endian (CryptoAPI order): CMS holds it reversed */
        for (DWORD i = 0; i < sl / 2; i++) { BYTE t = sig[i]; sig[i] = sig[sl - 1 - i]; sig[sl - 1 - i] = t; }
        tlv(&c, 0x04, sig, sl);
        wrap(out, 0x30, &c);
    }
    free(sig); free(sa.p);
    return ok;
}

EXPORT BOOL CryptMsgUpdate(HCRYPTMSG h, const BYTE *data, DWORD n, BOOL fFinal)
{
    msg *m = h;
    if (!m || (n && !data)) { capi_set_error(ERROR_INVALID_PARAMETER); return 0; }
    if (m->done) { capi_set_error(CRYPT_E_MSG_ERROR); return 0; }
    for (DWORD i = 0; i < m->ns; i++)
        if (!CryptHashData(m->s[i].h, data, n, 0)) { m->done = 1; m->err = lasterr(); return 0; }
    if (!fFinal) return 1;
    m->done = 1;
    buf sd = {0}, c = {0}, e = {0}, si = {0}, *da = calloc(m->ns ? m->ns : 1, sizeof *da), *sis = calloc(m->ns ? m->ns : 1, sizeof *sis);
    if (!da || !sis) abort();
    DWORD i = 0;
    for (; i < m->ns; i++) if (!signerinfo(m, &m->s[i], &sis[i])) break;
    if (i == m->ns) {
        tlv(&sd, 0x02, "\x01", 1);
        for (i = 0; i < m->ns; i++) algid(&da[i], m->s[i].hashOid);
        set_of(&sd, 0x31, da, m->ns, 1);
        oid(&e, OID_DATA);
        wrap(&sd, 0x30, &e);
        if (m->certs.n) tlv(&sd, 0xA0, m->certs.p, m->certs.n);
        for (i = 0; i < m->ns; i++) put(&si, sis[i].p, sis[i].n);
        wrap(&sd, 0x31, &si);                /* signerInfos kept in the caller's order */
        oid(&c, "1.2.840.113549.1.7.2"); wrap(&e, 0x30, &sd); wrap(&c, 0xA0, &e); wrap(&m->out, 0x30, &c);
    } else m->err = lasterr();
    for (i = 0; i < m->ns; i++) free(da[i].p), free(sis[i].p);
    free(da); free(sis);
    return !m->err;
}

EXPORT BOOL CryptMsgGetParam(HCRYPTMSG h, DWORD param, DWORD index, void *pvData, DWORD *pcbData)
{
    msg *m = h;
    (void)index;
    if (!m || !pcbData || param != CMSG_CONTENT_PARAM) { capi_set_error(ERROR_INVALID_PARAMETER); return 0; }
    if (m->err || !m->done) { capi_set_error(m->err ? m->err : CRYPT_E_STREAM_MSG_NOT_READY); return 0; }
    DWORD need = (DWORD)m->out.n;
    if (pvData && *pcbData < need) { *pcbData = need; capi_set_error(ERROR_MORE_DATA); return 0; }
    if (pvData) memcpy(pvData, m->out.p, need);
    *pcbData = need;
    return 1;
}
