/*
 * Signs temporary files with a container imported from the test PFX and checks the detached CMS
 * with .NET's SignedCms and with openssl's gost engine, then how Sign asks for the PIN and how it
 * fails without a container.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using Ralnomex.Crypto;
using Ralnomex.Crypto.Asn1Parser.Universal;
using Xunit;

public class SignTests : ContainerTest
{
    [Fact]
    public void SignMakesAVerifiableDetachedCms()
    {
        Import(null);
        // Clears the import's prompt so that Asked, and the index Answers reads, cover only Sign.
        Asked.Clear();
        string file = Path.GetTempFileName(), signatureFile = file + ".p7s";
        File.WriteAllText(file, "signed content");

        byte[] signature = Manager.Sign(file, Container, "ok", null, Answers());
        File.WriteAllBytes(signatureFile, signature);

        var cms = new SignedCms(new ContentInfo(File.ReadAllBytes(file)), detached: true);
        cms.Decode(signature);
        Assert.Equal("CN=Test User", cms.Certificates.Single().Subject);
        var comment = cms.SignerInfos[0].SignedAttributes.Cast<CryptographicAttributeObject>().Single(a => a.Oid.Value == "1.2.840.113549.1.7.1");
        // The comment "ok" is stored wrapped as <comment>ok</comment>, next to a fixed text, both
        // as BMPStrings in the attribute with the PKCS#7 data OID.
        Assert.Equal(new[] { new Asn1BMPString("<comment>ok</comment>").RawData, new Asn1BMPString("EOS signature parameters extension").RawData },
            comment.Values.Cast<AsnEncodedData>().Select(v => v.RawData));
        Assert.Empty(Asked);

        // Needs an openssl with the gost engine on the path; -noverify skips checking the signer's
        // certificate, and stderr becomes the failure message.
        var openssl = Process.Start(new ProcessStartInfo("openssl", $"cms -verify -engine gost -binary -inform DER -in {signatureFile} -content {file} -noverify -out /dev/null") { RedirectStandardError = true });
        string log = openssl.StandardError.ReadToEnd();
        openssl.WaitForExit();
        Assert.True(openssl.ExitCode == 0, log);
    }

    [Fact]
    public void SignAsksForThePinUntilItIsRightOrNull()
    {
        Import("1234");
        Asked.Clear();
        string file = Path.GetTempFileName();
        // The first prompt gets the wrong PIN 4321, the retry gets 1234.
        Assert.NotEmpty(Manager.Sign(file, Container, "", null, Answers("4321", "1234")));
        Assert.Equal(new[] { false, true }, Asked);

        using var second = new CryptoManager();
        var error = Assert.Throws<CryptographicException>(() => second.Sign(file, Container, "", "0000", _ => System.Threading.Tasks.Task.FromResult<string>(null)));
        Assert.Equal("ПИН-код не был введен. Подписание прервано.", error.Message);
    }

    [Fact]
    public void SignAsksForThePinOfA512BitKey()
    {
        Manager.ImportPFX(File.ReadAllBytes(Path.Combine("data", "user512.pfx")), Container, Store, Answers(PfxPassword), () => System.Threading.Tasks.Task.FromResult("2468"));
        Asked.Clear();
        Assert.NotEmpty(Manager.Sign(Path.GetTempFileName(), Container, "", null, Answers("2468")));
        Assert.Equal(new[] { false }, Asked);
    }

    [Fact]
    public void SignWithoutContainerFails()
    {
        // No import was made, so the container does not exist.
        var error = Assert.Throws<CryptographicException>(() => Manager.Sign(Path.GetTempFileName(), Container, "", null, Answers()));
        Assert.StartsWith("Ошибка получения контекста провайдера.", error.Message);
    }
}
