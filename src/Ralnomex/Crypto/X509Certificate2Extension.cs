/*
 * Reports whether a certificate carries an extension with one specific OID, which marks a limited
 * provider licence; every other extension is ignored.
 */
using System.Security.Cryptography.X509Certificates;

namespace Ralnomex.Crypto
{
    public static class X509Certificate2Extension
    {
        public static bool IsCryptoProLimitedLicense(this X509Certificate2 certificate)
        {
            foreach (var extension in certificate.Extensions)
            {
                if (extension.Oid.Value == @"1.2.643.2.2.49.2") return true;
            }
            return false;
        }
    }
}
