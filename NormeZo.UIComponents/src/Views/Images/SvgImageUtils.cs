/*
 * Stores the assembly and name prefixes used to find embedded SVGs; they stay null until Init
 * runs.
 */
using System.Reflection;

namespace NormeZo.UIComponents.Views.Images
{
	public static class SvgImageUtils
	{
		public static string RESOURCES_FOLDER;
		public static string SVG_IMAGE_NAME_PREFIX;
		public static Assembly ASSEMBLY;

		public static void Init (Assembly assembly, string sharedResourcePath)
		{
			ASSEMBLY = assembly;
			RESOURCES_FOLDER = ASSEMBLY.GetName ().Name + "." + (string.IsNullOrEmpty (sharedResourcePath) ? "" : sharedResourcePath + ".");
			SVG_IMAGE_NAME_PREFIX = "resource://" + RESOURCES_FOLDER;
		}
	}
}
