/*
 * Checks that without the licence library no licence exists and making one throws, and that the
 * CryptoProSupport settings read true until written, each kept apart from the other.
 */
using System;
using System.IO;
using Ralnomex.Crypto;
using Xunit;

public class LicenceAndSettingsTests
{
    [Fact]
    public void WithoutTheLicenceLibraryThereIsNoLicence()
    {
        Assert.False(CryptoProLicense.IsAvailable());
        Assert.Null(CryptoProLicense.GetCurrent());
        Assert.Throws<InvalidOperationException>(() => new CryptoProLicense("12345-67890-12345-67890-12345"));
    }

    [Fact]
    public void SettingsDefaultToTrueAndKeepWhatIsWritten()
    {
        string registry = Path.Combine("csp-standin", "registry");
        if (File.Exists(registry)) File.Delete(registry); // never written
        Assert.True(CryptoProSupport.IsAvailable());
        Assert.True(CryptoProSupport.ControlKeyTimeValidity2001);
        CryptoProSupport.ControlKeyTimeValidity2012 = false;
        Assert.False(CryptoProSupport.ControlKeyTimeValidity2012);
        // Writing the 2012 setting leaves the 2001 one at its default.
        Assert.True(CryptoProSupport.ControlKeyTimeValidity2001);
        CryptoProSupport.ControlKeyTimeValidity2012 = true;
        Assert.True(CryptoProSupport.ControlKeyTimeValidity2012);
    }
}
