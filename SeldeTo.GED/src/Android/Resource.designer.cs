#pragma warning disable 1591

namespace SeldeTo.GED.Android {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class String {
			// aapt resource value: 0x7F0B0000
			public static int ApplicationName = 2130771968;
			
			// aapt resource value: 0x7F0B0001
			public static int Hello = 2130771969;
			
			// aapt resource value: 0x7F0B0002
			public static int library_name = 2130771970;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
