/*
 * Logs to the console, as CryptoManager does, and builds the CryptographicException values that
 * CryptoManager throws.
 */
using System;
using System.Globalization;

namespace Ralnomex.Crypto.Interop
{
    /// <summary>
    /// Only the exception's Message is appended to the text. Its type, stack trace and inner
    /// exceptions are not written.
    /// </summary>
    internal static class ExceptionUtility
    {
        public static void Log(string message, Exception exception = null)
        {
            Console.WriteLine(exception == null ? message : message + ": " + exception.Message);
        }

        /// <summary>
        /// The error code becomes the exception's HResult. CryptoApiHelper passes the code it reads
        /// from GetLastError right after the failing call.
        /// </summary>
        public static System.Security.Cryptography.CryptographicException CryptographicException(int errorCode)
            => new System.Security.Cryptography.CryptographicException(errorCode);

        public static System.Security.Cryptography.CryptographicException CryptographicException(string format, params object[] args)
            => new System.Security.Cryptography.CryptographicException(string.Format(CultureInfo.InvariantCulture, format, args));

        /// <summary>
        /// A call with a single string binds here, not to the params overload, so braces in such a
        /// message are not read as format items.
        /// </summary>
        public static System.Security.Cryptography.CryptographicException CryptographicException(string message)
            => new System.Security.Cryptography.CryptographicException(message);
    }
}
