/*
 * Licence states the native licence check reports. The order matters to LicenseValidityMethods:
 * the corrupted states come first up to LicenseBadSign, then the invalid ones, then LicenseGood,
 * and LicenseOk, the permanent licence, last.
 */
namespace Ralnomex.Crypto
{
    public enum LicenseValidity
    {
        Corrupted,
        LicenseBadSign,
        NotSet,
        BadProductId,
        CantFindFirstInstallDate,
        Expired,
        LicenseGood,
        LicenseOk
    }
}
