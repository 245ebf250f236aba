/*
 * Pins an object so that its address, taken through the implicit IntPtr conversion, stays fixed
 * until Dispose frees the handle, and is meant for use in a using block.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralnomex.Crypto.Interop
{
    class AutoPinner : IDisposable
    {
        GCHandle _pinnedData;
        public AutoPinner(object obj)
        {
            _pinnedData = GCHandle.Alloc(obj, GCHandleType.Pinned);
        }
        public static implicit operator IntPtr(AutoPinner ap)
        {
            return ap._pinnedData.AddrOfPinnedObject();
        }
        public void Dispose()
        {
            _pinnedData.Free();
        }
    }
}
