/*
 * Flags the native library reports when the current implementation needs a licence.
 */
using System;

namespace Ralnomex.Crypto
{
    [Flags]
    public enum LicenseRequirements : uint
    {
        None = 0
    }
}
