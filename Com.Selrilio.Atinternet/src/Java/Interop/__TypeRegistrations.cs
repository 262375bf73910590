/*
 * Registers package-to-type lookups with the runtime type manager. Both arrays passed are empty,
 * so no package gets registered.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {
		public static void RegisterPackages () {
			global::Java.Interop.TypeManager.RegisterPackages(
				new string[]{
				},
				new global::System.Converter<string, global::System.Type> [] {
				});
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			string match = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			// Returns null when the mappings hold no entry for javaType.
			return match == null ? null : global::System.Type.GetType (match);
		}
	}
}
