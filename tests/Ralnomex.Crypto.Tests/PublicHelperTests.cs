/*
 * Tests the public extension helpers: Partition's chunking of strings, the grouping of
 * LicenseValidity values, and the limited-licence mark on a certificate.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Ralnomex.Crypto;
using Xunit;

public class PublicHelperTests
{
    [Fact]
    public void PartitionSplitsIntoFixedChunksWithShorterLast()
    {
        // Twelve characters in chunks of five give 5, 5 and 2; an empty string gives no chunk at
        // all.
        Assert.Equal(new[] { "ABCDE", "FGHIJ", "KL" }, "ABCDEFGHIJKL".Partition(5).ToArray());
        Assert.Empty("".Partition(5));
        // 25 digits split by five and joined with hyphens give the licence key shape used in the
        // licence tests.
        Assert.Equal("12345-67890-12345-67890-12345", string.Join("-", "1234567890123456789012345".Partition(5)));
    }

    /// <summary>
    /// Only LicenseOk is permanent, LicenseOk and LicenseGood are good, LicenseBadSign and
    /// Corrupted are corrupted; Expired and NotSet are none of these.
    /// </summary>
    [Theory]
    [InlineData(LicenseValidity.LicenseOk, true, true, false)]
    [InlineData(LicenseValidity.LicenseGood, false, true, false)]
    [InlineData(LicenseValidity.Expired, false, false, false)]
    [InlineData(LicenseValidity.NotSet, false, false, false)]
    [InlineData(LicenseValidity.LicenseBadSign, false, false, true)]
    [InlineData(LicenseValidity.Corrupted, false, false, true)]
    public void LicenseValidityIsSortedByItsOrder(LicenseValidity state, bool permanent, bool good, bool corrupted)
    {
        Assert.Equal(permanent, state.IsPermanent());
        Assert.Equal(good, state.IsGood());
        Assert.Equal(corrupted, state.IsCorrupted());
    }

    [Theory]
    [InlineData("1.2.643.2.2.49.2", true)]
    [InlineData("1.2.643.2.2.49.1", false)]
    public void LimitedLicenseIsMarkedByItsExtension(string oid, bool limited)
    {
        using var key = ECDsa.Create();
        var request = new CertificateRequest("CN=Test", key, HashAlgorithmName.SHA256);
        // Only the OID differs between the two cases, so the result rests on the extension's OID,
        // not its value.
        request.CertificateExtensions.Add(new X509Extension(oid, new byte[] { 5, 0 }, false));
        using var certificate = request.CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1));
        Assert.Equal(limited, certificate.IsCryptoProLimitedLicense());
    }
}
