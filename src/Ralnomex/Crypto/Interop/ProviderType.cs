/*
 * Crypto provider types, valued as the CryptoAPI provider type numbers.
 */
namespace Ralnomex.Crypto.Interop
{
    internal enum ProviderType : uint
    {
        CryptoPro = 80
    }
}
