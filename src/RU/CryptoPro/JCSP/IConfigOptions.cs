using Android.Runtime;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/ConfigOptions
	/// </java-name>
	[Register ("ru/CryptoPro/JCSP/ConfigOptions", "", "")]
	public interface IConfigOptions : IJavaObject, global::Java.Interop.IJavaPeerable {
	}
}
