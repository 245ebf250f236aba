// Stands in for the Java-side classes behind the bindings, only what CryptoManager.Init(Context, Bundle)
// and CryptoManager.Init(Application) reach: java.lang basics, android.app.Application,
// java.security.Security and Provider, CryptoPro JCSP's CSPConfig and JCSP, Rutoken's transport classes.
using System;
using System.Collections.Generic;
using System.IO;

namespace Java.Interop
{
    internal static class JavaClasses
    {
        internal static void Define()
        {
            JavaVm.Define("java/lang/Object", null).Members["<init>.()V"] = (self, args) => null;
            JavaVm.Define("java/lang/String");
            JavaVm.Define("[");  // arrays; their State is the items (Java objects or values)

            // Made by the host (example, tests) with its files folder, which it keeps.
            JavaVm.Define("android/content/Context");
            JavaVm.Define("android/app/Application", "android/content/Context").Members["<init>.(Ljava/lang/String;)V"] = (self, args) =>
            {
                self.State = Text(args[0]);
                return null;
            };

            // 0: the CSP folder is in the context's files folder; 1: no context; 2: cannot create it.
            JavaVm.Define("ru/CryptoPro/JCSP/CSPConfig").Members["init.(Landroid/content/Context;)I"] = (self, args) =>
            {
                if (args[0] is not JavaObject { State: string filesFolder })
                    return 1;
                try
                {
                    Directory.CreateDirectory(Path.Combine(filesFolder, "cprocsp"));
                    return 0;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    return 2;
                }
            };

            // A provider keeps its name.
            JavaVm.Define("java/security/Provider");
            JavaVm.Define("ru/CryptoPro/JCSP/JCSPParameters", "java/security/Provider");
            JavaClass jcsp = JavaVm.Define("ru/CryptoPro/JCSP/JCSP", "ru/CryptoPro/JCSP/JCSPParameters");
            jcsp.Members["<init>.()V"] = (self, args) =>
            {
                self.State = "JCSP";
                return null;
            };
            jcsp.Members["ProviderName.()Ljava/lang/String;"] = (self, args) => JavaVm.NewString((string)self.State);

            // The provider list starts empty in this stub, unlike java.security.Security on
            // Android, which already holds the platform's providers. So here the first addProvider
            // returns 1, and getProvider finds only providers added through addProvider.
            var providers = new List<JavaObject>();
            JavaClass security = JavaVm.Define("java/security/Security");
            security.Members["addProvider.(Ljava/security/Provider;)I"] = (self, args) =>
            {
                var provider = (JavaObject)args[0];
                if (providers.Exists(installed => Equals(installed.State, provider.State)))
                    return -1;
                providers.Add(provider);
                return providers.Count;
            };
            security.Members["getProvider.(Ljava/lang/String;)Ljava/security/Provider;"] = (self, args) => providers.Find(installed => Equals(installed.State, Text(args[0])));

            JavaClass tokenInterface = JavaVm.Define("ru/rutoken/rttransport/TokenInterface");
            foreach (string name in new[] { "USB", "BLUETOOTH", "NFC" })
                tokenInterface.Fields[name + ".Lru/rutoken/rttransport/TokenInterface;"] = new JavaObject(tokenInterface, name);

            // InitParameters and its Builder keep the enabled token interfaces.
            JavaClass initParameters = JavaVm.Define("ru/rutoken/rttransport/InitParameters");
            JavaClass builder = JavaVm.Define("ru/rutoken/rttransport/InitParameters$Builder");
            builder.Members["<init>.()V"] = (self, args) =>
            {
                self.State = new object[0];
                return null;
            };
            builder.Members["setEnabledTokenInterfaces.([Lru/rutoken/rttransport/TokenInterface;)Lru/rutoken/rttransport/InitParameters$Builder;"] = (self, args) =>
            {
                self.State = ((object[])((JavaObject)args[0]).State).Clone();
                return self;
            };
            builder.Members["build.()Lru/rutoken/rttransport/InitParameters;"] = (self, args) => new JavaObject(initParameters, self.State);

            // The bridge keeps the application context and has one transport, which attaches once.
            var transport = new JavaObject(JavaVm.Define("ru/rutoken/rtpcscbridge/PcscTransportExtension"), false);
            transport.Class.Members["attachToLifecycle.(Landroid/app/Application;ZLru/rutoken/rttransport/InitParameters;)Z"] = (self, args) =>
            {
                if (args[0] == null || args[2] is not JavaObject { State: object[] { Length: > 0 } } || (bool)self.State)
                    return false;
                self.State = true;
                return true;
            };
            JavaClass bridge = JavaVm.Define("ru/rutoken/rtpcscbridge/RtPcscBridge");
            bridge.Fields["appContext.Landroid/content/Context;"] = null;
            bridge.Members["setAppContext.(Landroid/content/Context;)V"] = (self, args) =>
            {
                bridge.Fields["appContext.Landroid/content/Context;"] = args[0];
                return null;
            };
            bridge.Members["getTransportExtension.()Lru/rutoken/rttransport/RtTransportExtension;"] = (self, args) => transport;
        }

        static string Text(object javaString) => (string)((JavaObject)javaString)?.State;
    }
}
