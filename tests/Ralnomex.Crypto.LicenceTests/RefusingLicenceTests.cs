/*
 * Runs against a licence library that reports itself present yet accepts no key, so every licence
 * query comes back empty while import and listing still work and Sign fails with the licence
 * error.
 */
using System.IO;
using System.Security.Cryptography;
using Ralnomex.Crypto;
using Xunit;

// The licence stand-in refuses everything: nothing is installed, and Sign stops at the check.
public class RefusingLicenceTests : ContainerTest
{
    [Fact]
    public void NoLicenceCanBeInstalledOrFound()
    {
        Assert.True(CryptoProLicense.IsAvailable());
        var licence = new CryptoProLicense("12345-67890-12345-67890-12345");
        Assert.False(licence.IsValid);
        Assert.False(CryptoProLicense.Set(licence));
        Assert.Null(CryptoProLicense.GetCurrent());
        Assert.Null(CryptoProLicense.GetFirstInstall());
        Assert.Equal(LicenseRequirements.None, CryptoProLicense.GetLicenseRequirements());
    }

    [Fact]
    public void ContainerOperationsWorkAndSignStopsAtTheLicence()
    {
        Assert.True(CryptoManager.Init());
        Import(null);
        Assert.Equal("CN=Test User", Manager.GetCertificates()[Container].Subject);

        // Answers() holds no answers, so any PIN prompt would fail with an index error instead of
        // the expected CryptographicException.
        var error = Assert.Throws<CryptographicException>(() => Manager.Sign(Path.GetTempFileName(), Container, "", null, Answers()));
        Assert.Equal("Ошибка лицензии КриптоПро: лицензия не активирована", error.Message);
    }
}
