/*
 * Manages key containers and signing on the crypto provider through the CryptoApi interop layer.
 * The static Init overloads set up the token transport and the Java provider. Instance methods
 * import PFX bundles into named containers, list containers with their certificates, change PINs,
 * delete containers, empty certificate stores and build signed CMS messages. Most public
 * operations first call CheckLicense. Signing keeps state: SignInit opens one provider handle and
 * caches the key spec, the signer certificate and marshalled OID strings in fields, Sign builds
 * messages from them, and Dispose calls SignDeinit to release them. Failures are thrown as
 * CryptographicException values built by CreateError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Ralnomex.Crypto.Asn1Parser.Universal;
using Ralnomex.Crypto.Interop;
namespace Ralnomex.Crypto
{
    public class CryptoManager : IDisposable
    {
        /// <summary>
        /// Provider handle for the current signing session. InvalidHandle means no session is open,
        /// and SignInit returns at once when it is valid.
        /// </summary>
        private SafeProvHandleImpl _providerHandle = SafeProvHandleImpl.InvalidHandle;
        /// <summary>
        /// Encoded signer certificate, pointing into the native certificate context created in
        /// SignInit. Sign embeds it as the message's only certificate.
        /// </summary>
        private DATA_BLOB _signerCertBlob;
        /// <summary>
        /// Managed copy of the native CERT_CONTEXT. Its pCertInfo still points into native memory
        /// and is handed to the signer info in Sign.
        /// </summary>
        private CERT_CONTEXT _certContext;
        /// <summary>
        /// Unmanaged ASCII strings allocated in SignInit. They must stay allocated while Sign runs,
        /// and SignDeinit frees them and sets them back to zero.
        /// </summary>
        private IntPtr _STR_CMS_OID_DATAPtr;
        private IntPtr _hashAlgOIDPtr;
        /// <summary>
        /// Key spec that GetUserKey found for the signing key (1 or 2). SignDeinit resets it to 0.
        /// </summary>
        private uint _keySpec;

        /// <summary>
        /// Set by Init(Context, Bundle) from the JCSP instance it registers.
        /// </summary>
        public static string ProviderName;

        /// <summary>
        /// Result codes of CSPConfig.Init. InitCSPProviders logs the codes from CspInitContext to
        /// CspInitInvalidIntegrity.
        /// </summary>
        private const int CspInitOk = 0;
        private const int CspInitContext = 1;
        private const int CspInitCreateInfrastructure = 2;
        private const int CspInitCopyResources = 3;
        private const int CspInitChangeWorkDir = 4;
        private const int CspInitInvalidLicense = 5;
        private const int CspTrustStoreFailed = 6;
        private const int CspStoreLibraryPath = 7;
        private const int CspInitInvalidIntegrity = 8;
        private const int CspInitAppContext = 10;
        private const int CspInitCspNotFound = 11;
        private const int CspInitInvalidIntegrityCheck = 12;

        /// <summary>
        /// Installs the licence if needed, then reports whether the provider is installed. A
        /// throwaway instance is used, and its Dispose only runs SignDeinit, which has nothing to
        /// release here.
        /// </summary>
        public static bool Init()
        {
            CheckLicense();
            using ( CryptoManager cryptoManager = new CryptoManager() )
            {
                return cryptoManager.IsCryptoAvailable;
            }
        }

        /// <summary>
        /// When the licensing API is present, installs the licence built from the fixed serial
        /// number. An existing licence with a different serial is left untouched.
        /// </summary>
        private static void CheckLicense()
        {
            if ( CryptoProLicense.IsAvailable() )
            {
                CryptoProLicense newLicense = new CryptoProLicense( "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", null );
                CryptoProLicense currentLicense = CryptoProLicense.GetCurrent( null );
                // Example: with no current licence, or one whose serial equals the new one, Set
                // runs; with a differing serial nothing changes.
                if ( ( currentLicense == null ) || ( currentLicense.SerialNumber == newLicense.SerialNumber ) )
                {
                    CryptoProLicense.Set( newLicense );
                }
            }
        }

        /// <summary>
        /// Imports a PFX bundle into the named container and puts its certificates into the named
        /// system store. The target container, and every certificate in that store, are deleted
        /// first. passwordRequest is asked for the bundle password until the import succeeds.
        /// pinRequest gives the container's new PIN; null leaves it unset. Both callbacks are
        /// awaited with Wait, so the calling thread blocks until they finish. On any failure the
        /// target container is deleted again and the exception is rethrown.
        /// </summary>
        public void ImportPFX( byte[] data, string containerName, string storeName, Func<bool, Task<string>> passwordRequest, Func<Task<string>> pinRequest, string password = "") {
            CheckLicense ();
            DeleteContainer ( containerName , storeName );
            SafeStore pfxStore = SafeStore.InvalidHandle;
            SafeProvHandleImpl hDestProv = SafeProvHandleImpl.InvalidHandle;
            SafeStore systemStore = SafeStore.InvalidHandle;
            string containerNameTemp = "";
            IntPtr pvPara = IntPtr.Zero;
            IntPtr pvParaPin = IntPtr.Zero;
            try
            {
                // Snapshot of container names taken before the import, plus the target name. Any
                // name missing from it afterwards is the container the import created.
                List<string> containers = GetContainersList();
                containers.Add( containerName );
                bool isRetry = false;
                while ( true )
                {
                    // The first attempt uses the password argument, which is empty by default.
                    pfxStore = CryptoApi.PFXImportCertStore( data , password , 16449u );
                    if ( !pfxStore.IsInvalid )
                    {
                        break;
                    }
                    // Only this one error code leads to a password prompt. Any other import
                    // failure ends the import.
                    if ( CryptoApi.GetLastError() != 86 )
                    {
                        throw CreateError( "Ошибка импорта PFX-контейнера." , false );
                    }
                    // isRetry is false on the first prompt and true on later ones, so the
                    // callback can tell the user that the previous password was wrong. Returning
                    // null cancels the import.
                    Task<string> passwordTask = passwordRequest( isRetry );
                    passwordTask.Wait ();
                    password = passwordTask.Result;
                    if ( password == null )
                    {
                        throw CreateError( "Отмена импорта PFX-контейнера." , false );
                    }
                    isRetry = true;
                }
                // Finds the container the import left behind. It is remembered in
                // containerNameTemp and deleted in the finally block once its keys have been
                // copied.
                foreach ( string item in GetContainersList() )
                {
                    if ( !containers.Contains( item ) )
                    {
                        containerNameTemp = item;
                        break;
                    }
                }
                CryptoApi.CryptAcquireContext( ref hDestProv , containerName , null , ( uint )ProviderType.CryptoPro , 80u );
                // The destination is addressed by a full name whose prefix depends on the
                // platform: REGISTRY on Windows NT and HDIMAGE elsewhere.
                string fullContainerName = Environment.OSVersion.Platform == PlatformID.Win32NT ? "\\\\.\\REGISTRY\\" + containerName : "\\\\.\\HDIMAGE\\" + containerName;
                if ( !CryptoApi.CryptAcquireContext( ref hDestProv , fullContainerName , null , ( uint )ProviderType.CryptoPro , 72u ) )
                {
                    throw CreateError( "Ошибка получения контекста провайдера." , true );
                }
                Task<string> pinTask = pinRequest();
                pinTask.Wait();
                string pin = pinTask.Result;
                if ( pin != null )
                {
                    // The PIN is passed as an ASCII string pointer inside a CRYPT_PIN_PARAM of
                    // type 0, under provider parameter 108. ChangePin uses the same sequence.
                    pvParaPin = MarshalString( pin , Encoding.ASCII );
                    CRYPT_PIN_PARAM pinParam = default( CRYPT_PIN_PARAM );
                    pinParam.type = 0;
                    pinParam.dest.passwd = pvParaPin;
                    pvPara = Marshal.AllocHGlobal( Marshal.SizeOf( pinParam ) );
                    Marshal.StructureToPtr( pinParam , pvPara , false );
                    if ( !CryptoApi.CryptSetProvParam( hDestProv , 108u , pvPara , 0u ) )
                    {
                        // This one error code gets the quality-policy message; every other failure
                        // gets the generic one.
                        if ( CryptoApi.GetLastError() == -2146435030 )
                        {
                            throw CreateError( "ПИН-код не соотвествует политике качества." , false );
                        }
                        throw CreateError( "Не удалось установить ПИН-код." , false );
                    }
                }
                systemStore = CryptoApi.CertOpenSystemStore( SafeStore.InvalidHandle , storeName );
                if ( systemStore.IsInvalid )
                {
                    throw CreateError( null , true );
                }
                bool keyFound = false;
                IntPtr pCertContext = IntPtr.Zero;
                SafeProvHandleImpl hKeyProv = SafeProvHandleImpl.InvalidHandle;
                // Walks the imported store. Passing the previous context back into
                // CertEnumCertificatesInStore moves to the next certificate and releases the
                // previous one, and Zero marks the end.
                while ( true )
                {
                    pCertContext = CryptoApi.CertEnumCertificatesInStore( pfxStore , pCertContext );
                    if ( pCertContext == IntPtr.Zero )
                    {
                        break;
                    }
                    IntPtr pStoreContext = IntPtr.Zero;
                    // Each certificate is added to the system store. The copy returned in
                    // pStoreContext is the one that CopyContainer binds to the new container.
                    if ( !CryptoApi.CertAddCertificateContextToStore( systemStore , pCertContext , 3u , ref pStoreContext ) )
                    {
                        throw CreateError( "Ошибка добавления сертификата." , true );
                    }
                    if ( pStoreContext == IntPtr.Zero )
                    {
                        throw CreateError( "Ошибка копирования сертификата." , true );
                    }
                    uint keySpec = 0u;
                    bool callerFree = false;
                    // Only certificates whose private key can be reached from the imported bundle
                    // have their keys copied. Several such certificates each copy into the same
                    // container name.
                    if ( CryptoApi.CryptAcquireCertificatePrivateKey( pCertContext , 64u , IntPtr.Zero , ref hKeyProv , ref keySpec , ref callerFree ) )
                    {
                        CopyContainer( containerName , hKeyProv , hDestProv , pStoreContext );
                        if ( callerFree )
                        {
                            // A closed handle can't be passed by ref again on the next certificate.
                            hKeyProv.Dispose();
                            hKeyProv = SafeProvHandleImpl.InvalidHandle;
                        }
                        keyFound = true;
                    }
                }
                if ( !keyFound )
                {
                    throw CreateError( "Не найден сертификат ключа в PFX-контейнере." , true );
                }
            }
            catch ( Exception ex )
            {
                // Cleanup deletes the container without a store name, so certificates already
                // added to the store stay there.
                Console.WriteLine( "Ошибка импорта PFX-контейнера: " + ex.Message );
                try
                {
                    DeleteContainer( containerName , null );
                }
                catch
                {
                }
                throw ex;
            }
            finally
            {
                // The temporary container is removed whether or not the import succeeded. Errors
                // from that deletion are ignored so that they do not hide the real result.
                if ( !string.IsNullOrEmpty( containerNameTemp ) )
                {
                    try
                    {
                        DeleteContainer( containerNameTemp , null );
                    }
                    catch
                    {
                    }
                }
                // FreeHGlobal does nothing for IntPtr.Zero, so freeing pointers that were never
                // allocated is harmless.
                Marshal.FreeHGlobal( pvParaPin );
                Marshal.FreeHGlobal( pvPara );
                pfxStore?.Close();
                systemStore?.Close();
                hDestProv?.Close();
            }
        }

        /// <summary>
        /// Copies the provider attributes, then the keys under specs 1 and 2. A spec that the
        /// source lacks is skipped by CopyContainerKey, so a single-key container copies only that
        /// key.
        /// </summary>
        private void CopyContainer( string containerName , SafeProvHandleImpl source , SafeProvHandleImpl dest , IntPtr certContext )
        {
            CopyAttributes( source , dest );
            CopyContainerKey( containerName , source , dest , 1u , certContext );
            CopyContainerKey( containerName , source , dest , 2u , certContext );
        }

        private void CopyAttributes( SafeProvHandleImpl source , SafeProvHandleImpl dest )
        {
            CopyAttribute( source , dest , 92u );
            CopyAttribute( source , dest , 93u );
        }

        /// <summary>
        /// Two-call query: the first call with a null buffer gets the size in pcbData (the initial
        /// 4 is overwritten), and the second fills the buffer. The bytes are then written to the
        /// same parameter on dest.
        /// </summary>
        private void CopyAttribute( SafeProvHandleImpl source , SafeProvHandleImpl dest , uint dwParam )
        {
            uint pcbData = 4u;
            if ( !CryptoApi.CryptGetProvParam( source , dwParam , null , ref pcbData , 0u ) )
            {
                throw CreateError( null , true );
            }
            byte[] pbData = new byte[ pcbData ];
            if ( !CryptoApi.CryptGetProvParam( source , dwParam , pbData , ref pcbData , 0u ) )
            {
                throw CreateError( null , true );
            }
            CryptoApiHelper.SetProviderParameter( dest , dwParam , pbData );
        }

        /// <summary>
        /// Reads one key parameter from source and writes the same bytes to the same parameter on
        /// dest.
        /// </summary>
        private void CopyKeyAttribute( SafeKeyHandleImpl source , SafeKeyHandleImpl dest , uint dwParam )
        {
            byte[] keyParameter = CryptoApiHelper.GetKeyParameter( source , dwParam );
            CryptoApiHelper.SetKeyParameter( dest , ( int )dwParam , keyParameter );
        }

        /// <summary>
        /// Moves one private key from source to dest without it appearing in the clear. Both sides
        /// create an ephemeral key of the same algorithm. Each side then imports the other side's
        /// exported public blob under its own ephemeral key, giving matching transport keys on both
        /// sides. The source key is exported wrapped by the source transport key and imported into
        /// dest under the dest transport key. Finally the certificate's store copy is bound to the
        /// container and key spec.
        /// </summary>
        private void CopyContainerKey( string containerName , SafeProvHandleImpl source , SafeProvHandleImpl dest , uint keySpec , IntPtr certContext )
        {
            SafeKeyHandleImpl hSourceKey = SafeKeyHandleImpl.InvalidHandle;
            SafeKeyHandleImpl hExportKey = SafeKeyHandleImpl.InvalidHandle;
            SafeKeyHandleImpl hDestKeyExchange = SafeKeyHandleImpl.InvalidHandle;
            SafeKeyHandleImpl hDestKeyPrivateTransport = SafeKeyHandleImpl.InvalidHandle;
            SafeKeyHandleImpl hSourceKeyPrivateTransport = SafeKeyHandleImpl.InvalidHandle;
            SafeKeyHandleImpl hDestKeyPrivate = SafeKeyHandleImpl.InvalidHandle;
            int kpsPrivateExportKeyPolicyFlags = 26145;
            // Returns without doing anything when the source has no key under this spec.
            if ( CryptoApi.CryptGetUserKey( source , keySpec , ref hSourceKey ) ) {
                if ( !CryptoApi.CryptGenKey( source , 43591u , 1u , ref hExportKey ) ) {
                    throw CreateError( null , true );
                }
                if ( !CryptoApi.CryptGenKey( dest , 43591u , 0x41u , ref hDestKeyExchange ) ) {
                    throw CreateError( null , true );
                }
                // Parameter 106 is copied from the source ephemeral key before the destination key
                // is used, so that both ephemeral keys match in it.
                CopyKeyAttribute( hExportKey , hDestKeyExchange , 106u );
                if ( !CryptoApi.CryptSetKeyParam( hDestKeyExchange , 14u , null , 0u ) ) {
                    throw CreateError( null , true );
                }
                byte[] pbData = CryptoApiHelper.ExportCspBlob( hExportKey , SafeKeyHandleImpl.InvalidHandle , 6 );
                if ( !CryptoApi.CryptImportKey( dest , pbData , ( uint )pbData.Length , hDestKeyExchange , 0u , ref hDestKeyPrivateTransport ) ) {
                    throw CreateError( null , true );
                }
                // The reverse direction of the exchange: dest's ephemeral public blob is imported
                // into source under hExportKey, giving the source-side transport key.
                pbData = CryptoApiHelper.ExportCspBlob( hDestKeyExchange , SafeKeyHandleImpl.InvalidHandle , 6 );
                if ( !CryptoApi.CryptImportKey( source , pbData , ( uint )pbData.Length , hExportKey , 0u , ref hSourceKeyPrivateTransport ) ) {
                    throw CreateError( null , true );
                }
                // Both transport keys get parameter 7 set to the same flags value before the
                // wrapped export and import that use them.
                CryptoApiHelper.SetKeyParameterInt32( hSourceKeyPrivateTransport , 7 , kpsPrivateExportKeyPolicyFlags );
                CryptoApiHelper.SetKeyParameterInt32( hDestKeyPrivateTransport , 7 , kpsPrivateExportKeyPolicyFlags );
                // Exports the long-term key under the source transport key (blob type 7). The dest
                // import then unwraps it with the matching dest transport key, producing the
                // copied private key.
                pbData = CryptoApiHelper.ExportCspBlob( hSourceKey , hSourceKeyPrivateTransport , 7 );
                if ( !CryptoApi.CryptImportKey( dest , pbData , ( uint )pbData.Length , hDestKeyPrivateTransport , 0u , ref hDestKeyPrivate ) ) {
                    throw CreateError( null , true );
                }
                // Parameter 26 is the same one GetContainerCertificate reads a certificate from,
                // so the copied container can report its certificate.
                CopyKeyAttribute( hSourceKey , hDestKeyPrivate , 26u );
                // The container name uses MarshalString's default UTF-32 encoding, unlike the
                // ASCII PIN and OID strings.
                IntPtr containerNamePtr = MarshalString( containerName , null );
                CRYPT_KEY_PROV_INFO keyProvInfo = new CRYPT_KEY_PROV_INFO {
                    pwszContainerName = containerNamePtr,
                    pwszProvName = IntPtr.Zero,
                    dwProvType = ( uint )ProviderType.CryptoPro,
                    cProvParam = 0u,
                    dwFlags = 0u,
                    rgProvParam = IntPtr.Zero,
                    dwKeySpec = keySpec
                };
                IntPtr pvData = Marshal.AllocHGlobal( Marshal.SizeOf( keyProvInfo ) );
                Marshal.StructureToPtr( keyProvInfo , pvData , false );
                // Property 2 receives the CRYPT_KEY_PROV_INFO that names the container and key
                // spec. Both unmanaged buffers are freed on the failure path and on the success
                // path.
                if ( !CryptoApi.CertSetCertificateContextProperty( certContext , 2u , 1u , pvData ) ) {
                    Marshal.FreeHGlobal( containerNamePtr );
                    Marshal.FreeHGlobal( pvData );
                    throw CreateError( null , true );
                }
                Marshal.FreeHGlobal( containerNamePtr );
                Marshal.FreeHGlobal( pvData );
                hSourceKey?.Dispose();
                hDestKeyPrivate?.Dispose();
                hExportKey?.Dispose();
                hDestKeyExchange?.Dispose();
                hDestKeyPrivateTransport?.Dispose();
                hSourceKeyPrivateTransport?.Dispose();
            }
        }

        /// <summary>
        /// Returns an HGlobal buffer that holds str plus a terminating NUL in the given encoding,
        /// UTF-32 by default. The caller frees it with FreeHGlobal. A null string gives Zero.
        /// Example: "ab" in ASCII takes 3 bytes, while in UTF-32 it takes 12.
        /// </summary>
        private IntPtr MarshalString( string str , Encoding encoding = null ) {
            if ( str == null ) {
                return IntPtr.Zero;
            }
            if ( encoding == null ) {
                encoding = Encoding.UTF32;
            }
            str += "\0";
            byte[] bytes = encoding.GetBytes( str );
            IntPtr ptr = Marshal.AllocHGlobal( bytes.Length );
            Marshal.Copy( bytes , 0 , ptr , bytes.Length );
            return ptr;
        }

        /// <summary>
        /// Tries key spec 1 and then 2. If both fail, the returned handle is invalid and dwKeySpec
        /// is left at 2, so callers must check IsInvalid.
        /// </summary>
        private static SafeKeyHandleImpl GetUserKey(SafeProvHandleImpl providerHandle, out uint dwKeySpec)
		{
			SafeKeyHandleImpl hUserKey = SafeKeyHandleImpl.InvalidHandle;
			dwKeySpec = 1u;
			if (CryptoApi.CryptGetUserKey(providerHandle, dwKeySpec, ref hUserKey))
			{
				return hUserKey;
			}
			dwKeySpec = 2u;
			CryptoApi.CryptGetUserKey(providerHandle, dwKeySpec, ref hUserKey);
			return hUserKey;
		}

        /// <summary>
        /// Opens the named container and returns the certificate stored under key parameter 26 of
        /// its first available key. Any failure, including an unparsable certificate, gives null
        /// instead of an exception.
        /// </summary>
        private static X509Certificate2 GetContainerCertificate(string containerName) {
            SafeProvHandleImpl hProvider = SafeProvHandleImpl.InvalidHandle;
            if ( !CryptoApi.CryptAcquireContext( ref hProvider , containerName , null , ( uint )ProviderType.CryptoPro , 64u ) )
            {
                return null;
            }
            SafeKeyHandleImpl hKeyHandle = GetUserKey( hProvider , out _ );
            if ( hKeyHandle.IsInvalid )
            {
                hProvider.Dispose();
                return null;
            }
            try
            {
                byte[] keyParameter = CryptoApiHelper.GetKeyParameter( hKeyHandle , 26u );
                hKeyHandle?.Dispose();
                return new X509Certificate2( keyParameter );
            }
            catch
            {
                return null;
            }
            finally
            {
                hProvider.Dispose();
            }
        }

        public X509Certificate2 GetCertificate(string containerName) {
            return GetContainerCertificate( containerName );
        }

        /// <summary>
        /// Maps each container name to its certificate. Containers without a readable certificate
        /// are left out. A name that appears twice would make Add throw.
        /// </summary>
        public Dictionary<string , X509Certificate2> GetCertificates() {
            CheckLicense ();
            Dictionary<string , X509Certificate2> dictionary = new Dictionary<string , X509Certificate2>();
            foreach ( string item in GetContainersList() )
            {
                X509Certificate2 containerCertificate = GetContainerCertificate( item );
                if ( containerCertificate != null )
                {
                    dictionary.Add( item , containerCertificate );
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Opens the container, authenticates with the old PIN through parameter 32 (a plain ASCII
        /// string pointer), then sets the new PIN through parameter 108 (a CRYPT_PIN_PARAM). Every
        /// failure of the first step is reported as a wrong PIN. All buffers and the handle are
        /// released in finally.
        /// </summary>
        public void ChangePin( string containerName, string oldPin, string newPin )
        {
            CheckLicense();
            SafeProvHandleImpl hProvider = SafeProvHandleImpl.InvalidHandle;
            IntPtr ptrOldPin = IntPtr.Zero;
            IntPtr ptrNewPin = IntPtr.Zero;
            IntPtr structPtr = IntPtr.Zero;
            try
            {
                if ( !CryptoApi.CryptAcquireContext( ref hProvider , containerName , null , ( uint )ProviderType.CryptoPro , 64u ) )
                {
                    throw CreateError( "Ошибка получения контекста провайдера." , true );
                }
                ptrOldPin = MarshalString( oldPin, Encoding.ASCII );
                ptrNewPin = MarshalString( newPin, Encoding.ASCII );
                if ( !CryptoApi.CryptSetProvParam( hProvider , 32u , ptrOldPin , 0u ) )
                {
                    throw CreateError( "Введен неверный ПИН-код. Попробуйте снова." , false );
                }
                CRYPT_PIN_PARAM pinParam = default( CRYPT_PIN_PARAM );
                pinParam.type = 0;
                pinParam.dest.passwd = ptrNewPin;
                structPtr = Marshal.AllocHGlobal( Marshal.SizeOf( pinParam ) );
                Marshal.StructureToPtr( pinParam , structPtr , fDeleteOld: false);
                if ( !CryptoApi.CryptSetProvParam( hProvider , 108u , structPtr , 0u ) )
                {
                    if ( CryptoApi.GetLastError() == -2146435030 )
                    {
                        throw CreateError( "ПИН-код не соотвествует политике качества." , false );
                    }
                    throw CreateError( "Не удалось установить ПИН-код." , false );
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }
            finally
            {
                Marshal.FreeHGlobal( ptrOldPin );
                Marshal.FreeHGlobal( ptrNewPin );
                Marshal.FreeHGlobal( structPtr );
                hProvider?.Dispose();
            }
        }

        /// <summary>
        /// Lists container names through a context opened without a container. The first query of
        /// parameter 2 uses flag 1 and later queries use flag 2. Error 259 ends the enumeration; on
        /// the very first query it means the list is empty. Each name is decoded as code page 1251
        /// with trailing NULs removed.
        /// </summary>
        private List<string> GetContainersList()
        {
            List<string> list = new List<string>();
            SafeProvHandleImpl phProv = SafeProvHandleImpl.InvalidHandle;
            if ( !CryptoApi.CryptAcquireContext( ref phProv , null , null , ( uint )ProviderType.CryptoPro , CryptoApiHelper.CRYPT_VERIFYCONTEXT ) )
            {
                throw CreateError( "Ошибка получения контекста провайдера." , true );
            }
            uint pcbData = 0u;
            uint dwFlags = 1u;
            byte[] pbData = null;
            // A null buffer makes this first call only report a buffer size.
            if ( !CryptoApi.CryptGetProvParam( phProv , 2u , pbData , ref pcbData , dwFlags ) )
            {
                if ( CryptoApi.GetLastError() != 259 )
                {
                    throw CreateError( null , true );
                }
                phProv.Close();
                return list;
            }
            Encoding encoding = Encoding.GetEncoding( 1251 );
            // The first query gave the longest name's length; each later query reports only the
            // bytes of the name it returned, so every buffer is sized from the first.
            uint maxLength = pcbData;
            while ( true )
            {
                pcbData = maxLength;
                pbData = new byte[ pcbData ];
                if ( !CryptoApi.CryptGetProvParam( phProv , 2u , pbData , ref pcbData , dwFlags ) ) {
                    if ( CryptoApi.GetLastError() == 259 ) {
                        break;
                    }
                    throw CreateError( null , true );
                }
                string containerName = encoding.GetString( pbData ).TrimEnd( '\0' );
                list.Add( containerName );
                dwFlags = 2u;
            }
            if ( !phProv.IsInvalid )
            {
                phProv.Close();
            }
            return list;
        }

        /// <summary>
        /// Deletes a container's keys and, when storeName is given, every certificate in that
        /// store, not only this container's. Any failure inside is replaced by one generic error,
        /// so callers do not see the provider code.
        /// </summary>
        public void DeleteContainer(string containerName, string storeName = null )
        {
            CheckLicense();
            if ( IsRutokenAttached )
            {
                throw CreateError("К устройству подключен Bluetooth-токен, поэтому не удалось очистить контейнер. Пожалуйста, отключите токен и повторите попытку.", false);
            }
            try
            {
                DeleteContainerInternal( containerName );
                if ( !string.IsNullOrEmpty( storeName ) )
                {
                    DeleteCertsFromStore( storeName );
                }
            }
            catch
            {
                throw CreateError( "Контейнер не очищен." , false );
            }
        }

        /// <summary>
        /// Deletes the container by acquiring it with flags 80. Two specific error codes are
        /// tolerated and the method returns quietly for them; any other failure throws.
        /// </summary>
        private void DeleteContainerInternal(string containerName)
        {
            SafeProvHandleImpl phProv = SafeProvHandleImpl.InvalidHandle;
            if ( !CryptoApi.CryptAcquireContext( ref phProv , containerName , null , ( uint )ProviderType.CryptoPro , 80u ) )
            {
                int lastError = CryptoApi.GetLastError();
                if ( lastError != -2146893799 && lastError != -2146893802 )
                {
                    throw CreateError( "Ошибка при удалении ключей." , true );
                }
            }
            if ( !phProv.IsInvalid )
            {
                phProv.Dispose();
            }
        }

        /// <summary>
        /// Empties the store by always taking its first certificate and deleting it until none is
        /// left. Deleting a context releases it, so the enumeration restarts from Zero each time.
        /// </summary>
        private void DeleteCertsFromStore(string storeName)
        {
            SafeStore store = CryptoApi.CertOpenSystemStore( SafeStore.InvalidHandle , storeName );
            if ( store.IsInvalid )
            {
                throw CreateError( null , true );
            }
            while ( true )
            {
                IntPtr pCertContext = CryptoApi.CertEnumCertificatesInStore( store , IntPtr.Zero );
                if ( pCertContext != IntPtr.Zero )
                {
                    if ( CryptoApi.CertDeleteCertificateFromStore( pCertContext ) )
                    {
                        continue;
                    }
                    throw CreateError( "Ошибка удаления сертификата." , true );
                }
                break;
            }
            store?.Dispose();
        }

        public bool IsCryptoAvailable => CryptoApiHelper.IsInstalled( ProviderType.CryptoPro );

        public bool IsRutokenAttached => false;

        /// <summary>
        /// Only the signing session is released here.
        /// </summary>
        public void Dispose()
        {
            SignDeinit();
        }

        /// <summary>
        /// Three forms: no message wraps the last error code alone. A message with lastError
        /// appends a hex placeholder to which the last error code is passed. A message without
        /// lastError uses the text only.
        /// </summary>
        private static CryptographicException CreateError( string message = null, bool lastError = true )
        {
            if ( message == null )
            {
                return ExceptionUtility.CryptographicException( CryptoApi.GetLastError() );
            }
            if ( lastError )
            {
                return ExceptionUtility.CryptographicException( message + ": 0x{0:X}" , CryptoApi.GetLastError() );
            }
            return ExceptionUtility.CryptographicException( message );
        }

        /// <summary>
        /// Opens the signing session once per instance. While it is open, later calls return at
        /// once, so the instance stays bound to its first container until SignDeinit or Dispose.
        /// The loop checks the PIN by really signing an empty hash, and asks pinRequest again
        /// (false first, true on retries) until it works or null is returned.
        /// </summary>
        private void SignInit( string containerName , string pin , Func<bool , Task<string>> pinRequest ) {
            if ( !_providerHandle.IsInvalid )
            {
                return;
            }
            try
            {
                // The provider handle is stored directly in the field, so SignDeinit can close it
                // if a later step throws.
                if ( !CryptoApi.CryptAcquireContext( ref _providerHandle , containerName , null , ( uint )ProviderType.CryptoPro , 64u ) )
                {
                    throw CreateError( "Ошибка получения контекста провайдера." );
                }
                SafeKeyHandleImpl hKey = SafeKeyHandleImpl.InvalidHandle;
                bool isRetry = false;
                while ( true )
                {
                    bool result = false;
                    IntPtr ptrPin = MarshalString( pin , Encoding.ASCII );
                    // result true means "ask for the PIN again". The same PIN is set through
                    // parameter 32 and, if that succeeds, also through parameter 33.
                    result = !CryptoApi.CryptSetProvParam( _providerHandle , 32u , ptrPin , 0u );
                    if ( !result ) {
                        result = !CryptoApi.CryptSetProvParam( _providerHandle , 33u , ptrPin , 0u );
                    }
                    Marshal.FreeHGlobal( ptrPin );
                    if ( !result ) {
                        hKey.Dispose();
                        hKey = GetUserKey( _providerHandle , out _keySpec );
                        if ( hKey.IsInvalid ) {
                            result = true;
                        }
                    }
                    if ( !result )
                    {
                        using SafeHashHandleImpl hashHandle = CryptoApiHelper.CreateHash_3411_2012_256( _providerHandle );
                        if ( !hashHandle.IsInvalid )
                        {
                            uint pdwDataLen = 0u;
                            // The first call with a null buffer gets the signature length, and the
                            // second performs the signature. Only the single error code tested
                            // below counts as a wrong PIN; other signing failures leave result
                            // false and end the loop.
                            CryptoApi.CryptSignHash( hashHandle , _keySpec , null , 0u , null , ref pdwDataLen );
                            byte[] data = new byte[ pdwDataLen ];
                            if ( !CryptoApi.CryptSignHash( hashHandle , _keySpec , null , 0u , data , ref pdwDataLen ) )
                            {
                                result = ( CryptoApi.GetLastError() == -2146893790 );
                            }
                        }
                    }
                    if ( !result )
                    {
                        break;
                    }
                    Task<string> pinTask = pinRequest( isRetry );
                    pinTask.Wait();
                    pin = pinTask.Result;
                    if ( pin == null )
                    {
                        throw CreateError( "ПИН-код не был введен. Подписание прервано." , false );
                    }
                    isRetry = true;
                }
                // Rebuilds the signer certificate from the key's parameter 26. _certContext and
                // _signerCertBlob keep pointers into this native context, so Sign relies on it
                // staying allocated.
                byte[] keyParameter = CryptoApiHelper.GetKeyParameter( hKey , 26u );
                hKey.Dispose();
                IntPtr pCertContext = CryptoApi.CertCreateCertificateContext( 65537u , keyParameter , keyParameter.Length );
                if ( pCertContext == IntPtr.Zero )
                {
                    throw CreateError( "Не удалось создать контекст сертификата." );
                }
                _certContext = ( CERT_CONTEXT )Marshal.PtrToStructure( pCertContext , typeof( CERT_CONTEXT ) );
                CERT_INFO certInfo = ( CERT_INFO )Marshal.PtrToStructure( _certContext.pCertInfo , typeof( CERT_INFO ) );
                string publicKeyOid = Marshal.PtrToStringAnsi(certInfo.SubjectPublicKeyInfo.Algorithm.pszObjId);
                // The digest algorithm is derived from the certificate's public-key algorithm OID.
                // A null result means the provider has no mapping for it.
                string hashAlgOid = CryptoApi.AlgOIDToHashAlgOID( _providerHandle , publicKeyOid );
                if ( hashAlgOid == null ) {
                    throw CreateError( "Не удалось получить идентификатор хэш алгоритма для " + publicKeyOid + "." );
                }
                _hashAlgOIDPtr = MarshalString( hashAlgOid , Encoding.ASCII );
                // The CMS data content-type OID. Sign uses it as the type of the authenticated
                // attribute.
                string str_CMS_OID_DATA = "1.2.840.113549.1.7.1";
                _STR_CMS_OID_DATAPtr = MarshalString( str_CMS_OID_DATA , Encoding.ASCII );
                _signerCertBlob = new DATA_BLOB {
                    cbData = _certContext.cbCertEncoded,
                    pbData = _certContext.pbCertEncoded
                };
            }
            catch ( Exception ex )
            {
                // Any failure tears down the partly built session, so the next SignInit starts
                // again from an invalid handle.
                SignDeinit();
                throw ex;
            }
        }

        /// <summary>
        /// Frees the OID strings, closes the provider handle and resets the key spec. Fields are
        /// zeroed after freeing, so repeated calls are harmless.
        /// </summary>
        private void SignDeinit()
        {
            if ( _STR_CMS_OID_DATAPtr != IntPtr.Zero )
            {
                Marshal.FreeHGlobal( _STR_CMS_OID_DATAPtr );
                _STR_CMS_OID_DATAPtr = IntPtr.Zero;
            }
            if ( _hashAlgOIDPtr != IntPtr.Zero )
            {
                Marshal.FreeHGlobal( _hashAlgOIDPtr );
                _hashAlgOIDPtr = IntPtr.Zero;
            }
            if ( !_providerHandle.IsInvalid )
            {
                _providerHandle.Close();
                _providerHandle = SafeProvHandleImpl.InvalidHandle;
            }
            _keySpec = 0u;
        }

        /// <summary>
        /// Skips all checks when the container's certificate reports a limited licence through
        /// IsCryptoProLimitedLicense, or when the licensing API is unavailable. Otherwise a missing
        /// or demo licence throws. Only the validity states named in the switch throw;
        /// CantFindFirstInstallDate and every unnamed state pass.
        /// </summary>
        private static void CheckLicenseValidity( string containerName )
        {
            if ( !string.IsNullOrEmpty( containerName ) )
            {
                X509Certificate2 containerCertificate = GetContainerCertificate( containerName );
                if ( containerCertificate != null && containerCertificate.IsCryptoProLimitedLicense() )
                {
                    return;
                }
            }
            if ( !CryptoProLicense.IsAvailable() )
            {
                return;
            }
            string str = "Ошибка лицензии КриптоПро: ";
            CryptoProLicense currentLicense = CryptoProLicense.GetCurrent( null );
            if ( ( currentLicense == null ) || ( currentLicense.Extra == LicenseExtra.Demo ) )
            {
                throw CreateError(str + "лицензия не активирована", false);
            }
            switch ( currentLicense.Validity )
            {
            // break here leaves the switch exactly as default does, so this state is accepted.
            case LicenseValidity.CantFindFirstInstallDate: break;
            default: return;
            case LicenseValidity.Expired:
                throw CreateError(str + "срок действия лицензии истек", false);
            case LicenseValidity.Corrupted:
                throw CreateError(str + "лицензия повреждена", false);
            case LicenseValidity.NotSet:
                throw CreateError(str + "лицензия не установлена", false);
            case LicenseValidity.BadProductId:
                throw CreateError(str + "неверный код продукта", false);
            }
        }

        /// <summary>
        /// Signs the whole file with the session from SignInit and returns the encoded CMS message.
        /// It has one signer, the signer certificate, and one authenticated attribute of the data
        /// OID type with two BMPString values. The provider session stays open afterwards for
        /// further calls on this instance.
        /// </summary>
        public byte[] Sign( string fileName , string containerName , string comment , string pin , Func<bool , Task<string>> pinRequest )
        {
            CheckLicense();
            CheckLicenseValidity( containerName );
            SignInit( containerName , pin , pinRequest );
            // Example: comment "ok" is encoded as the BMPString "<comment>ok</comment>". A null
            // comment is concatenated as empty text.
            byte[] commentData = new Asn1BMPString("<comment>" + comment + "</comment>" ).RawData;
            byte[] extensionData = new Asn1BMPString("EOS signature parameters extension" ).RawData;
            using AutoPinner commentPtr = new AutoPinner(commentData);
            using AutoPinner extensionPtr = new AutoPinner(extensionData);
            using AutoPinner attrValues = new AutoPinner( new DATA_BLOB[2]
            {
                new DATA_BLOB
                {
                    // Each AutoPinner keeps its managed object at a fixed address while native
                    // code reads it through the nested pointers. The using declarations release
                    // them only when Sign returns, after the message is read out.
                    cbData = ( uint )commentData.Length,
                    pbData = commentPtr
                },
                new DATA_BLOB
                {
                    cbData = ( uint )extensionData.Length,
                    pbData = extensionPtr
                }
            } );
            using AutoPinner attr = new AutoPinner( new CRYPT_ATTRIBUTE
            {
                pszObjId = _STR_CMS_OID_DATAPtr,
                cValue = 2u,
                rgValue = attrValues
            } );
            // Uses the cached certificate info, the raw provider handle, the key spec and the hash
            // OID from SignInit, so SignInit must have succeeded before this runs.
            CMSG_SIGNER_ENCODE_INFO signer = new CMSG_SIGNER_ENCODE_INFO {
                cbSize = ( uint )Marshal.SizeOf( typeof( CMSG_SIGNER_ENCODE_INFO ) ),
                pCertInfo = _certContext.pCertInfo,
                hCryptProv = _providerHandle.DangerousGetHandle(),
                dwKeySpec = _keySpec,
                HashAlgorithm = {
                    pszObjId = _hashAlgOIDPtr
                },
                cAuthAttr = 1u,
                rgAuthAttr = attr
            };
            using AutoPinner signers = new AutoPinner( new CMSG_SIGNER_ENCODE_INFO[1]
            {
                signer
            } );
            using AutoPinner certs = new AutoPinner( new DATA_BLOB[1]
            {
                _signerCertBlob
            } );
            CMSG_SIGNED_ENCODE_INFO signedInfo = new CMSG_SIGNED_ENCODE_INFO {
                cbSize = ( uint )Marshal.SizeOf( typeof( CMSG_SIGNED_ENCODE_INFO ) ),
                cSigners = 1u,
                rgSigners = signers,
                cCertEncoded = 1u,
                rgCertEncoded = certs
            };
            using AutoPinner signedInfoPtr = new AutoPinner( signedInfo );
            // The message is opened with flags 4 and message type 2, as set by these values. A
            // zero return means no message was created, and the error code is placed in the text.
            IntPtr hCryptMsg = CryptoApi.CryptMsgOpenToEncode( 65537u , 4u , 2u , signedInfoPtr , null , IntPtr.Zero );
            if ( hCryptMsg == IntPtr.Zero )
            {
                int lastError = CryptoApi.GetLastError();
                throw CreateError($"Не удалось открыть сообщение: {lastError}.");
            }
            try
            {
                // The whole file is read into memory and passed in one update marked final, so
                // large files are held entirely in memory.
                byte[] fileBytes = File.ReadAllBytes( fileName );
                using AutoPinner fileBytesPtr = new AutoPinner( fileBytes );
                if ( !CryptoApi.CryptMsgUpdate( hCryptMsg , fileBytesPtr , ( uint )fileBytes.Length , fFinal: true))
                {
                    throw CreateError( "Не удалось записать данные в сообщение." );
                }
                int pcbData = 0;
                // Two-call read of parameter 2: the first call with a null buffer gets the length,
                // and the second copies the encoded message into the pinned array.
                if ( !CryptoApi.CryptMsgGetParam( hCryptMsg , 2u , 0u, IntPtr.Zero, ref pcbData) )
                {
                    throw CreateError( "Не удалось получить длину сообщения." );
                }
                byte[] message = new byte[ pcbData ];
                using AutoPinner output = new AutoPinner( message );
                if ( !CryptoApi.CryptMsgGetParam( hCryptMsg , 2u , 0u , output , ref pcbData ) )
                {
                    throw CreateError( "Не удалось получить содержимое сообщения." );
                }
                return message;
            }
            finally
            {
                // The message handle is closed on both success and failure paths.
                CryptoApi.CryptMsgClose( hCryptMsg );
            }
        }

        /// <summary>
        /// Gives the PC/SC bridge the application context before attaching its transport to the
        /// application lifecycle, with USB, Bluetooth and NFC token interfaces enabled. Returns
        /// whatever AttachToLifecycle reports.
        /// </summary>
        public static bool Init(Android.App.Application application)
        {
            RU.Rutoken.Rtpcscbridge.RtPcscBridge.SetAppContext((Android.Content.Context)application);
            RU.Rutoken.Rttransport.InitParameters parameters = new RU.Rutoken.Rttransport.InitParameters.Builder().SetEnabledTokenInterfaces(new RU.Rutoken.Rttransport.TokenInterface[] { RU.Rutoken.Rttransport.TokenInterface.Usb, RU.Rutoken.Rttransport.TokenInterface.Bluetooth, RU.Rutoken.Rttransport.TokenInterface.Nfc }).Build();
            return RU.Rutoken.Rtpcscbridge.RtPcscBridge.TransportExtension.AttachToLifecycle(application, true, parameters);
        }

        /// <summary>
        /// Initialises the native CSP and, only when that succeeds, creates the JCSP provider,
        /// records its name and registers it with Java security. Java's AddProvider appends it
        /// after existing providers and does not add a second provider with the same name.
        /// </summary>
        public static bool Init( Android.Content.Context activity , Android.OS.Bundle bundle )
        {
            bool isInitialized = InitCSPProviders( activity );
            if ( isInitialized )
            {
                RU.CryptoPro.JCSP.JCSP jcsp = new RU.CryptoPro.JCSP.JCSP();
                ProviderName = jcsp.ProviderName();
                Java.Security.Security.AddProvider( ( Java.Security.Provider )jcsp );
            }
            return isInitialized;
        }

        /// <summary>
        /// Returns true only when CSPConfig.Init returns 0. Codes 1 to 8 are logged to the console;
        /// other non-zero codes return false without a log line.
        /// </summary>
        private static bool InitCSPProviders( Android.Content.Context activity )
        {
            int result = RU.CryptoPro.JCSP.CSPConfig.Init( activity );
            bool isInitialized = result == CspInitOk;
            if ( !isInitialized ) {
                switch ( result ) {
                case CspInitContext:
                    Console.WriteLine( "Couldn't initialize context." );
                    break;
                case CspInitCreateInfrastructure:
                    Console.WriteLine( "Couldn't create CSP infrastructure." );
                    break;
                case CspInitCopyResources:
                    Console.WriteLine( "Couldn't copy CSP resources." );
                    break;
                case CspInitChangeWorkDir:
                    Console.WriteLine( "Couldn't change CSP working directory." );
                    break;
                case CspInitInvalidLicense:
                    Console.WriteLine( "Invalid CSP serial number." );
                    break;
                case CspTrustStoreFailed:
                    Console.WriteLine( "Couldn't create trust store for CAdES API." );
                    break;
                case CspStoreLibraryPath:
                    Console.WriteLine( "Couldn't store native library path to config." );
                    break;
                case CspInitInvalidIntegrity:
                    Console.WriteLine( "Integrity control failure." );
                    break;
                }
            }
            return isInitialized;
        }

    }
}
