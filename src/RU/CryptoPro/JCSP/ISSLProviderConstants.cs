using Android.Runtime;

namespace RU.CryptoPro.JCSP {

	/// <summary>
	/// Constants only; implementers carry them as InterfaceConsts (see CSPConfig).
	/// </summary>
	/// <java-name>
	/// ru/CryptoPro/JCSP/SSLProviderConstants
	/// </java-name>
	[Register ("ru/CryptoPro/JCSP/SSLProviderConstants", "", "")]
	public interface ISSLProviderConstants : IJavaObject, global::Java.Interop.IJavaPeerable {
	}
}
