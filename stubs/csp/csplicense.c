/*
 * Stand-in for the CryptoPro CSP licence library (libcsplicense). It always refuses: every
 * export returns a non-zero status and fills nothing, so no licence is ever installed or found.
 */
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))
#define LICENSE_REFUSED 0x80090020u /* NTE_FAIL */

EXPORT uint32_t get_first_install_date(const char *product, int64_t *unix_time)
{ (void)product; (void)unix_time; return LICENSE_REFUSED; }

EXPORT uint32_t license_set(const char *serial, const char *product, uint32_t flags)
{ (void)serial; (void)product; (void)flags; return LICENSE_REFUSED; }

EXPORT uint32_t license_requirements(uint32_t *requirements, uint32_t flags)
{ (void)requirements; (void)flags; return LICENSE_REFUSED; }

EXPORT uint32_t license_get(char *serial, uint32_t *len, const char *product, uint32_t flags)
{ (void)serial; (void)len; (void)product; (void)flags; return LICENSE_REFUSED; }

EXPORT uint32_t license_check(const char *serial, char *out_serial, uint32_t *out_len, int *validity,
                              int *type, int *restrictions, uint32_t *extra, int *days, int64_t *end)
{
    (void)serial; (void)out_serial; (void)out_len; (void)validity; (void)type;
    (void)restrictions; (void)extra; (void)days; (void)end;
    return LICENSE_REFUSED;
}
