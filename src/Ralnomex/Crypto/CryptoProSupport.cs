/*
 * Reads and writes the provider's two key-validity control settings through the native support
 * library's registry functions and exposes each one as a static boolean. A missing or unreadable
 * setting reads as enabled, a stored non-zero value reads as enabled, and writes store 1 or 0.
 * IsAvailable checks the library by reading one setting and reports false only when the library or
 * its entry point is missing.
 */
using System;

namespace Ralnomex.Crypto
{
    public class CryptoProSupport
    {
        const int NO_ERROR = 0;
        /// <summary>
        /// Status the native read returns when the setting does not exist.
        /// </summary>
        const int ERROR_FILE_NOT_FOUND = 2;

        const string ControlKeyTimeValidity2001Path = @"\policies\Crypto-Pro\CSP\ControlKeyTimeValidity2001";
        const string ControlKeyTimeValidity2012Path = @"\policies\Crypto-Pro\CSP\ControlKeyTimeValidity2012";

        public static bool IsAvailable()
        {
            try
            {
                int result = 0;
                // The read's status and value are ignored; reaching the return only shows that the
                // call could be made.
                CryptoProSupportNative.RegistryGetLong(ControlKeyTimeValidity2001Path, ref result);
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
        /// The obsolete method of receiving a trial license
        /// Set true to enable previous validity controling algorithms
        /// </summary>
        public static bool ControlKeyTimeValidity2001 
        { 
            get
            {
                int result = 0;
                uint hresult = CryptoProSupportNative.RegistryGetLong(ControlKeyTimeValidity2001Path, ref result);
                // Any other failed read reports the default as well; a successful one reports
                // the stored value.
                if (hresult == ERROR_FILE_NOT_FOUND) { return true; } // the default value is to control
                else return hresult != NO_ERROR || result != 0;
            }
            set
            {
                // The native status is discarded, so a failed write goes unreported.
                CryptoProSupportNative.RegistrySetLong(ControlKeyTimeValidity2001Path, value ? 1 : 0);
            }
        }

        /// <summary>
        /// The new single method of receiving a trial license
        /// Enabled by default
        /// Set false to disable todays's validity controling algorithms
        /// </summary>
        public static bool ControlKeyTimeValidity2012
        {
            get
            {
                int result = 0;
                uint hresult = CryptoProSupportNative.RegistryGetLong(ControlKeyTimeValidity2012Path, ref result);
                // Same rule as the 2001 setting: a missing or unreadable value counts as enabled
                // and a read one depends on the stored value.
                if (hresult == ERROR_FILE_NOT_FOUND) { return true; } // the default value is to control
                else return hresult != NO_ERROR || result != 0;
            }
            set
            {
                // The write status is discarded here as well.
                CryptoProSupportNative.RegistrySetLong(ControlKeyTimeValidity2012Path, value ? 1 : 0);
            }
        }
    }
}
