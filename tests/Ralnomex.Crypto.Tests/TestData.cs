using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Ralnomex.Crypto;
using Xunit;

// The tests share the stand-in's folder (ImportPFX finds its temporary container by comparing lists).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The test PFX, and a container of the test's own that is deleted afterwards.</summary>
public abstract class ContainerTest : IDisposable
{
    public const string PfxPassword = "test";
    public const string Store = "TestStore";
    public static readonly byte[] Pfx = File.ReadAllBytes(Path.Combine("data", "user.pfx"));

    protected readonly CryptoManager Manager = new CryptoManager();
    protected readonly string Container = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    /// <summary>The retry flags the password or PIN callback was asked with.</summary>
    protected readonly List<bool> Asked = new List<bool>();

    /// <summary>A callback that records its flag and gives the answers in turn.</summary>
    protected Func<bool, Task<string>> Answers(params string[] answers)
        => retry => { Asked.Add(retry); return Task.FromResult(answers[Asked.Count - 1]); };

    protected void Import(string pin, string container = null, params string[] passwords)
        => Manager.ImportPFX(Pfx, container ?? Container, Store, Answers(passwords.Length > 0 ? passwords : new[] { PfxPassword }), () => Task.FromResult(pin));

    public void Dispose()
    {
        Manager.DeleteContainer(Container, Store);
        Manager.Dispose();
    }
}
