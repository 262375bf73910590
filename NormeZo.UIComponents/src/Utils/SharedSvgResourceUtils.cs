using FFImageLoading;
using FFImageLoading.Svg.Platform;
using System.Reflection;

namespace NormeZo.UIComponents.Utils
{
    internal static class SharedSvgResourceUtils
    {
        /// <summary>
        /// Returns the FFImageLoading path for an SVG embedded in this assembly under Resources,
        /// named without the ".svg" extension.
        /// </summary>
        internal static string GetSharedSvgResourcePath(string source)
        {
            var svgResourcePath = ImageService.Instance.LoadEmbeddedResource(
                $"NormeZo.UIComponents.Resources.{source}.svg",
                typeof(SharedSvgResourceUtils).GetTypeInfo().Assembly) // assembly containing current class, so svg file should be accessible from current assembly
                .WithCustomDataResolver(new SvgDataResolver()); // default size used with constructor parameter (default = true)
            return svgResourcePath.Path;
        }
    }
}
