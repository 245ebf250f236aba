/*
 * Calls CryptoManager.Init with an Application whose files folder is a fresh temporary directory,
 * a file, or null, and checks the result, the cprocsp folder, the registered JCSP provider and
 * what a repeated call gives.
 */
using System;
using System.IO;
using Android.App;
using Ralnomex.Crypto;
using Xunit;

// The two Android Init methods through CryptoManager on the Java stand-in of stubs/Mono.Android.
// One class: the Java side (installed providers, the attached transport) lives for the process.
public class AndroidInitTests
{
    static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    [Fact]
    public void InitContextInstallsJcspOnce()
    {
        string files = NewFolder();
        var application = new Application(files);
        Assert.True(CryptoManager.Init(application, null));
        Assert.True(Directory.Exists(Path.Combine(files, "cprocsp")));
        Assert.Equal("JCSP", CryptoManager.ProviderName);
        var provider = Assert.IsType<RU.CryptoPro.JCSP.JCSP>(Java.Security.Security.GetProvider("JCSP"));
        Assert.Equal("JCSP", provider.ProviderName());

        Assert.True(CryptoManager.Init(application, null));
        Assert.Same(provider, Java.Security.Security.GetProvider("JCSP"));
    }

    [Fact]
    public void InitContextFailsWithoutContext()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Output goes back to the real console in finally, so a failed assertion does not leave
        // later tests writing into the buffer.
        Console.SetOut(output);
        try { Assert.False(CryptoManager.Init(null, null)); }
        finally { Console.SetOut(console); }
        Assert.Contains("Couldn't initialize context.", output.ToString());
    }

    [Fact]
    public void InitContextFailsWhenCspFolderCannotBeMade()
    {
        // GetTempFileName creates a file at this path, so no cprocsp folder can be made beneath
        // it.
        string notAFolder = Path.GetTempFileName();
        Assert.False(CryptoManager.Init(new Application(notAFolder), null));
    }

    [Fact]
    public void InitApplicationAttachesTransportOnce()
    {
        var application = new Application(NewFolder());
        Assert.True(CryptoManager.Init(application));
        // Only the first Init(application) in the process returns true, so this test relies on no
        // other test attaching the transport before it.
        Assert.False(CryptoManager.Init(application));
    }
}
