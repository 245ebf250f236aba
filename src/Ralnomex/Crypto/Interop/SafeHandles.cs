/*
 * Safe handles over the provider, key, hash and certificate store handles of the native API.
 * The marshaller creates them through the parameterless constructors; InvalidHandle gives a new
 * invalid handle each time, because the callers close and replace the ones they hold.
 */
using Microsoft.Win32.SafeHandles;
using System;

namespace Ralnomex.Crypto.Interop
{
    internal class SafeProvHandleImpl : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeProvHandleImpl() : base(true) { }
        public static SafeProvHandleImpl InvalidHandle => new SafeProvHandleImpl();
        protected override bool ReleaseHandle() => CryptoApi.CryptReleaseContext(handle, 0);
    }

    internal class SafeKeyHandleImpl : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeKeyHandleImpl() : base(true) { }
        public static SafeKeyHandleImpl InvalidHandle => new SafeKeyHandleImpl();
        protected override bool ReleaseHandle() => CryptoApi.CryptDestroyKey(handle);
    }

    internal class SafeHashHandleImpl : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeHashHandleImpl() : base(true) { }
        public static SafeHashHandleImpl InvalidHandle => new SafeHashHandleImpl();
        protected override bool ReleaseHandle() => CryptoApi.CryptDestroyHash(handle);
    }

    internal class SafeStore : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeStore() : base(true) { }
        // A non-owning view of a raw handle: a handle that is being released can't be marshalled.
        private SafeStore(IntPtr raw) : base(false) { SetHandle(raw); }
        public static SafeStore InvalidHandle => new SafeStore();
        protected override bool ReleaseHandle() => CryptoApi.CertCloseStore(new SafeStore(handle), 0);
    }
}
