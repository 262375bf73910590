#pragma warning disable 1591

namespace NormeZo.CrossLocalytics {
	
	
	/// <summary>Fallback for referencing Xamarin.Android application resources from .NET portable class libraries. Designed to be identical to Resource.designer.cs.</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}

		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7F020000
			public static int library_name = 2130837504;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
