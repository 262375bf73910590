#pragma warning disable 1591

namespace NormeZo.Atinternet.Droid {
	
	
	/// <summary>
	///  Fake resource class to be customized and updated on build.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f010000
			public static int library_name = 2130771968;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
	}
}
