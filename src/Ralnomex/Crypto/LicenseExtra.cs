/*
 * Extra flags of a licence as the native check reports them.
 */
using System;

namespace Ralnomex.Crypto
{
    [Flags]
    public enum LicenseExtra : uint
    {
        None = 0,
        Demo = 1
    }
}
