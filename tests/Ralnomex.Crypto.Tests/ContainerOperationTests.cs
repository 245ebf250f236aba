/*
 * Runs CryptoManager's container operations on containers made from the test PFX through
 * ContainerTest: import with password and PIN callbacks, listing, PIN change and deletion, each
 * judged by what GetCertificates and GetCertificate report afterwards.
 */
using System.Linq;
using System.Security.Cryptography;
using Ralnomex.Crypto;
using Xunit;

public class ContainerOperationTests : ContainerTest
{
    [Fact]
    public void InitReportsTheProvider() => Assert.True(CryptoManager.Init());

    [Fact]
    public void ImportPfxPutsKeyAndCertificateIntoTheContainer()
    {
        int before = Manager.GetCertificates().Count;
        Import("1234");

        var certificates = Manager.GetCertificates();
        Assert.Equal(before + 1, certificates.Count); // the import's temporary container is gone
        Assert.Equal("CN=Test User", certificates[Container].Subject);
        Assert.Equal(certificates[Container].Thumbprint, Manager.GetCertificate(Container).Thumbprint);
        // One password prompt with retry false: the default password was right the first time; the
        // PIN comes from its own callback and is not recorded here.
        Assert.Equal(new[] { false }, Asked);
    }

    [Fact]
    public void ListingGoesOnPastALongerName()
    {
        string longer = Container + "-longer"; // enumerated right after Container
        Import(null);
        // Answers indexes its answers by Asked.Count, so without this Clear the second import's
        // one-password callback would read index 1 and throw.
        Asked.Clear();
        try
        {
            Import(null, longer);
            Assert.True(Manager.GetCertificates().ContainsKey(longer));
        }
        finally
        {
            Manager.DeleteContainer(longer);
        }
    }

    [Fact]
    public void WrongPasswordAsksAgainAndNullCancels()
    {
        Import(null, null, "wrong", PfxPassword);
        // The first prompt (retry false) gets "wrong", is refused, and the second (retry true)
        // gets the right password.
        Assert.Equal(new[] { false, true }, Asked);

        Asked.Clear();
        // A null password cancels the import, and the container it would have made is not left
        // behind.
        var error = Assert.Throws<CryptographicException>(() => Import(null, Container + "x", new string[] { null }));
        Assert.Equal("Отмена импорта PFX-контейнера.", error.Message);
        Assert.False(Manager.GetCertificates().ContainsKey(Container + "x"));
    }

    [Fact]
    public void EmptyPinBreaksThePolicyAndRemovesTheContainer()
    {
        var error = Assert.Throws<CryptographicException>(() => Import(""));
        Assert.Equal("ПИН-код не соотвествует политике качества.", error.Message);
        Assert.Null(Manager.GetCertificate(Container));
    }

    [Fact]
    public void ChangePinChecksTheOldPin()
    {
        Import(null);
        Manager.ChangePin(Container, "any", "1234"); // no PIN yet: any old PIN passes

        var error = Assert.Throws<CryptographicException>(() => Manager.ChangePin(Container, "4321", "5678"));
        Assert.Equal("Введен неверный ПИН-код. Попробуйте снова.", error.Message);
        Manager.ChangePin(Container, "1234", "5678");
        // After the change to 5678 the old PIN 1234 is refused, and an empty new PIN fails the
        // quality policy even with the right old one.
        Assert.Throws<CryptographicException>(() => Manager.ChangePin(Container, "1234", "0000"));
        error = Assert.Throws<CryptographicException>(() => Manager.ChangePin(Container, "5678", ""));
        Assert.Equal("ПИН-код не соотвествует политике качества.", error.Message);
    }

    [Fact]
    public void DeleteContainerRemovesItAndIsQuietWhenMissing()
    {
        Import(null);
        Manager.DeleteContainer(Container, Store);
        Assert.False(Manager.GetCertificates().ContainsKey(Container));
        // Deleting a container that is no longer there must not throw.
        Manager.DeleteContainer(Container, Store);
    }

    [Fact]
    public void NoContainersGiveAnEmptyList()
    {
        // This removes every listed container, not only this test's, and relies on tests not
        // running in parallel.
        foreach (string name in Manager.GetCertificates().Keys.ToList())
            Manager.DeleteContainer(name);
        Assert.Empty(Manager.GetCertificates());
    }
}
