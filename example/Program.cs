// The library's start: does the host app's part (creates the host objects, answers the password
// and PIN callbacks on the console), calls each library operation and prints the result.
using System;
using System.IO;
using System.Threading.Tasks;
using Ralnomex.Crypto;

/// <summary>
/// The strings in Usage are printed for no arguments, for an unknown command and when a command
/// lacks an argument. The first word picks the command and the rest are read by position, so the
/// columns here match the a[n] indexes used in Run.
/// </summary>
static class Program
{
    const string Usage = @"usage: dotnet run --project example -- COMMAND ...
  init                                   install the licence if possible, report the provider
  android-init FILES_FOLDER              Init(Context, Bundle) and Init(Application)
  import PFX CONTAINER STORE             import a PFX (asks the password and the new PIN)
  list                                   containers with their certificates
  show CONTAINER                         the certificate of one container
  changepin CONTAINER OLD NEW            change a container's PIN
  delete CONTAINER [STORE]               delete a container (and empty the store)
  sign FILE CONTAINER COMMENT OUT [PIN]  detached CMS signature of FILE into OUT
  licence [SERIAL]                       licence state, or check and install SERIAL
  settings [2001|2012 on|off]            key-validity control settings";

    /// <summary>
    /// Exit codes are 2 for usage, 0 when the command ran, and 1 when it threw anything other than
    /// an index error, in which case the message is printed.
    /// </summary>
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine(Usage);
            return 2;
        }
        try
        {
            Run(args);
            return 0;
        }
        catch (Exception ex) when (!(ex is IndexOutOfRangeException))
        {
            // Only one level of AggregateException is unwrapped. A failure that surfaces from a
            // Task therefore shows the message of its first inner exception rather than the
            // generic aggregate text.
            Console.WriteLine("error: " + (ex is AggregateException ? ex.InnerException : ex).Message);
            return 1;
        }
        catch (IndexOutOfRangeException)
        {
            // Reading a[n] past the end of the arguments lands here. For example, 'show' with no
            // container prints the usage instead of an error.
            Console.WriteLine(Usage);
            return 2;
        }
    }

    /// <summary>A line from the console; an empty line or the end of input is null.</summary>
    static Task<string> Ask(string prompt)
    {
        // The answer is already complete when returned, because Console.ReadLine blocks; the Task
        // wrapper only fits the callback shape the library asks for. Returning null for an empty
        // line lets the user choose no PIN at the new-PIN prompt.
        Console.Write(prompt);
        string line = Console.ReadLine();
        return Task.FromResult(string.IsNullOrEmpty(line) ? null : line);
    }

    static void Run(string[] a)
    {
        // One manager is created for every command and disposed when Run returns or throws,
        // including for commands that only use static members.
        using var manager = new CryptoManager();
        switch (a[0])
        {
            case "init":
                Console.WriteLine("Provider installed: " + CryptoManager.Init());
                break;
            case "android-init":
                var application = new Android.App.Application(a[1]);
                Console.WriteLine("Init(Context, Bundle): " + CryptoManager.Init(application, null));
                Console.WriteLine("Provider name: " + CryptoManager.ProviderName);
                Console.WriteLine("Init(Application): " + CryptoManager.Init(application));
                break;
            case "import":
                // The password callback gets true on a retry, which changes only the prompt text.
                // a[2] is the container name and a[3] the store name.
                manager.ImportPFX(File.ReadAllBytes(a[1]), a[2], a[3],
                    retry => Ask(retry ? "Wrong password, PFX password: " : "PFX password: "),
                    () => Ask("New PIN (empty: none): "));
                Console.WriteLine($"Imported into {a[2]}, certificates in store {a[3]}.");
                break;
            case "list":
                foreach (var item in manager.GetCertificates())
                    Console.WriteLine($"{item.Key}\t{item.Value.Subject}\t{item.Value.NotAfter:yyyy-MM-dd}");
                break;
            case "show":
                var cert = manager.GetCertificate(a[1]);
                Console.WriteLine(cert == null ? "No certificate." :
                    $"Subject: {cert.Subject}\nIssuer: {cert.Issuer}\nSerial: {cert.SerialNumber}\n" +
                    $"Valid: {cert.NotBefore:yyyy-MM-dd} - {cert.NotAfter:yyyy-MM-dd}\nLimited licence: {cert.IsCryptoProLimitedLicense()}");
                break;
            case "changepin":
                manager.ChangePin(a[1], a[2], a[3]);
                Console.WriteLine("PIN changed.");
                break;
            case "delete":
                // The store is passed only when a third word is given; otherwise null goes to
                // DeleteContainer.
                manager.DeleteContainer(a[1], a.Length > 2 ? a[2] : null);
                Console.WriteLine("Deleted.");
                break;
            case "sign":
                // a[5] is the optional PIN, null when absent. The callback prompts for a PIN and
                // changes its wording when retry is true.
                byte[] signature = manager.Sign(a[1], a[2], a[3], a.Length > 5 ? a[5] : null,
                    retry => Ask(retry ? "Wrong PIN, PIN: " : "PIN: "));
                File.WriteAllBytes(a[4], signature);
                Console.WriteLine($"Signature ({signature.Length} bytes) written to {a[4]}.");
                break;
            case "licence":
                Licence(a);
                break;
            case "settings":
                Console.WriteLine("Settings library available: " + CryptoProSupport.IsAvailable());
                // A year other than 2001 or 2012, or a missing value, changes nothing. Any value
                // except 'on', such as 'off' or 'yes', sets the flag to false.
                if (a.Length > 2 && a[1] == "2001") CryptoProSupport.ControlKeyTimeValidity2001 = a[2] == "on";
                if (a.Length > 2 && a[1] == "2012") CryptoProSupport.ControlKeyTimeValidity2012 = a[2] == "on";
                Console.WriteLine("ControlKeyTimeValidity2001: " + CryptoProSupport.ControlKeyTimeValidity2001);
                Console.WriteLine("ControlKeyTimeValidity2012: " + CryptoProSupport.ControlKeyTimeValidity2012);
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    static void Licence(string[] a)
    {
        // Without a serial, the command stops after printing availability when the library is
        // missing. With a serial, it still goes on to build and install the licence.
        bool available = CryptoProLicense.IsAvailable();
        Console.WriteLine("Licence library available: " + available);
        if (!available && a.Length == 1)
            return;
        if (a.Length > 1)
        {
            var licence = new CryptoProLicense(a[1]);
            Console.WriteLine($"Serial {licence.SerialNumber}: " + (licence.IsValid ? licence.Validity.ToString() : "not valid"));
            Console.WriteLine("Installed: " + CryptoProLicense.Set(licence));
            return;
        }
        var current = CryptoProLicense.GetCurrent();
        Console.WriteLine("Current licence: " + (current == null ? "none" : $"{current.SerialNumber} ({current.Validity}, permanent {current.Validity.IsPermanent()})"));
        Console.WriteLine("First install: " + (CryptoProLicense.GetFirstInstall()?.ToString("u") ?? "unknown"));
        Console.WriteLine("Requirements: " + CryptoProLicense.GetLicenseRequirements());
    }
}
