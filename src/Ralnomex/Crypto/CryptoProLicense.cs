/*
 * Represents a licence serial number for the native licence library and fills its status once,
 * from the native check run in the constructor. Static helpers check whether the library can be
 * loaded, read the installed serial number, install a licence, and query the install date and
 * licence requirements. Availability is checked by calling GetFirstInstall, so a missing library
 * or export becomes false instead of an exception. Set relies on GetSerialNumber to confirm that
 * an install took effect before it retries with the other flag value.
 */
using System;
using System.Linq;
using System.Text;
using Ralnomex.Crypto;
using System.ComponentModel.DataAnnotations;

namespace Ralnomex.Crypto
{
    /// <summary>
    /// Every status property is set only in the constructor, so an instance never refreshes after
    /// the check it ran.
    /// </summary>
    public class CryptoProLicense
    {
        /// <summary>
        /// license serial number e.g. 12345-67890-......-12345
        /// </summary>
        public string SerialNumber { get; }
        /// <summary>
        /// Product Code e.g. PRO3, null corresponds to generic license type
        /// </summary>
        public string? ProductCode { get; }
        /// <summary>
        /// license is applicable to current environment
        /// </summary>
        public bool IsValid { get; private set; } = false;
        /// <summary>
        /// lincense status
        /// </summary>
        public LicenseValidity Validity { get; private set; }
        /// <summary>
        /// Flags reported by the native check, cast directly from its unsigned value; they stay at
        /// their default when the check fails.
        /// </summary>
        public LicenseExtra Extra { get; private set; }
        /// <summary>
        /// Remaining days of trial license
        /// </summary>
        public int DaysToExpire { get; private set; }
        /// <summary>
        /// Expiration date for expirable license modes like trial, OEM or floating
        /// Can be null for other modes, because IsPermanent is true then
        /// </summary>
        public DateTimeOffset? Expire { get; private set; }
        /// <summary>
        /// License type
        /// </summary>
        public int Type { get; private set; }
        /// <summary>
        /// Level of restriction for perpetual licenses
        /// such as number of computers applied in terms of volume licensing
        /// </summary>
        public int Restrictions { get; private set; }

        /// <summary>
        /// Makes a call that changes nothing to check the native library; only a missing entry
        /// point or library counts as unavailable, and any other exception propagates.
        /// </summary>
        public static bool IsAvailable()
        {
            try
            {
                // Any return, even null, shows that the library and export could be loaded.
                GetFirstInstall();
                return true;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Throws when the native library is missing; a non-zero result from the check leaves
        /// IsValid false and every status property at its default.
        /// </summary>
        public CryptoProLicense(string serialNumber, string? productCode = null)
        {
            if (!IsAvailable())
            {
                throw new InvalidOperationException("CryptoPro License API is not available");
            }

            // Surrounding whitespace is removed before the check, so SerialNumber always holds the
            // trimmed form.
            SerialNumber = serialNumber.Trim();
            ProductCode = productCode;
            uint dataLength = 0;
            int validity = 0;
            int validityType = 0;
            int restrictioFlags = 0;
            uint extraInfo = 0;
            int daysToExpire = 0;
            long expirationDate = 0;
            // No output buffer is passed and its length starts at zero, so only the status values
            // are read back through the ref arguments.
            var hresult = CryptoProLicenseNative.LicenseСheck(SerialNumber, null, ref dataLength, ref validity, ref validityType, ref restrictioFlags, ref extraInfo, ref daysToExpire, ref expirationDate);
            // IsValid reflects only whether the native check returned zero.
            IsValid = hresult == 0;
            if (IsValid)
            {
                // Raw integers are cast to the enums without any range check.
                Validity = (LicenseValidity)validity;
                Extra = (LicenseExtra)extraInfo;
                DaysToExpire = daysToExpire;
                Type = validityType;
                Restrictions = restrictioFlags;

                // Zero or a negative value means no expiry was reported and Expire stays null; a
                // value of 86400 becomes one day after the Unix epoch.
                if (expirationDate > 0)
                {
                    Expire = DateTimeOffset.FromUnixTimeSeconds(expirationDate);
                }
            }
        }

        /// <summary>
        /// Imports license. <paramref name="license" /> must be valid
        /// </summary>
        /// <param name="license">License to apply</param>
        /// <returns>True if succeeded</returns>
        public static bool Set(CryptoProLicense license)
        {
            // An invalid licence is rejected without calling the native library.
            if (!license.IsValid)
            {
                return false;
            }
            try
            {
                // occasionally SetCSPLicense fails, because it sets license for the current user instead
                // so we set license manually
                string productCode = license.ProductCode;
                string serialNumber = license.SerialNumber;

                // The first attempt uses flag 1, and the installed serial number for the same
                // product code is then read back to confirm it.
                var hresult = CryptoProLicenseNative.LicenseSet(serialNumber, productCode, 1);
                string currentLicense = GetSerialNumber(productCode);

                // The installed value comes back grouped with dashes, so a serial number stored
                // without dashes never matches and always causes the retry with flag 0, whose
                // result decides the return value.
                if (hresult != 0 || currentLicense != serialNumber)
                {
                    hresult = CryptoProLicenseNative.LicenseSet(serialNumber, productCode, 0);
                }
                return hresult == 0;
            }
            catch { }
            // Any exception from the native calls is swallowed and reported as false.
            return false;
        }

        /// <summary>
        /// Get license, downloaded for the current user
        /// </summary>
        /// <param name="productCode">Product Code e.g. PRO3, null corresponds to generic license type</param>
        /// <returns>License valid for the current computer</returns>
        public static CryptoProLicense? GetCurrent(string? productCode = null)
        {
            // GetSerialNumber returns null when the library is missing or the read fails, so those
            // cases reach the null return below instead of the constructor's exception.
            var serialNumber = GetSerialNumber(productCode);

            if (!string.IsNullOrEmpty(serialNumber))
            {
                return new CryptoProLicense(serialNumber, productCode);
            }
            return null;
        }

        /// <summary>
        /// Cryptopro library install date time
        /// </summary>
        /// <param name="productCode">Product Code e.g. PRO3, null corresponds to generic license type</param>
        /// <returns>null if can't get the date time</returns>
        public static DateTimeOffset? GetFirstInstall(string? productCode = null)
        {
            // The value is read as seconds since the Unix epoch, and only a zero status is treated
            // as success.
            long unixTime = 0;
            uint hresult = CryptoProLicenseNative.GetFirstInstallDate(productCode, ref unixTime);

            if (hresult == 0)
            {
                return DateTimeOffset.FromUnixTimeSeconds(unixTime);
            }
            return null;
        }

        /// <summary>
        /// Get additional flags if a license is required to the current implementation
        /// </summary>
        /// <returns>LicenseRequirements flag</returns>
        public static LicenseRequirements GetLicenseRequirements()
        {
            uint requirements = 0;
            // The flags argument is always 0, and any failure status maps to None rather than
            // throwing.
            uint hresult = CryptoProLicenseNative.LicenseRequirements(ref requirements, 0);

            if (hresult == 0)
            {
                return (LicenseRequirements)requirements;
            }
            return LicenseRequirements.None;
        }

        /// <summary>
        /// Reads the installed serial number into a fixed 100-byte buffer and returns it in
        /// dash-separated groups of five, or null if the library is missing or the call fails.
        /// </summary>
        static private string GetSerialNumber(string? productCode = null)
        {
            if (!IsAvailable())
            {
                return null;
            }
            var serialNumber = new byte[100];
            uint dataLength = (uint)serialNumber.Length;
            uint hresult = CryptoProLicenseNative.LicenseGet(serialNumber, ref dataLength, productCode, 0);
            if (hresult != 0)
            {
                return null;
            }
            // The whole buffer is decoded as ASCII and its trailing NUL padding is removed; 25
            // characters then become five groups of five joined by four dashes.
            string result = Encoding.ASCII.GetString(serialNumber).TrimEnd('\0');
            if (!string.IsNullOrEmpty(result))
                result = String.Join("-", result.Partition(5));
            return result;
        }
    }
}
