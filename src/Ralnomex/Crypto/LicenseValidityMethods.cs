/*
 * Extension methods sort a LicenseValidity into permanent, good or corrupted by comparing its
 * numeric value with fixed thresholds, so the enum's order decides each result.
 */
namespace Ralnomex.Crypto
{
    public static class LicenseValidityMethods
    {
        public static bool IsPermanent(this LicenseValidity state) => state >= LicenseValidity.LicenseOk;
        public static bool IsGood(this LicenseValidity state) => state >= LicenseValidity.LicenseGood;
        public static bool IsCorrupted(this LicenseValidity state) => state <= LicenseValidity.LicenseBadSign;
    }
}
