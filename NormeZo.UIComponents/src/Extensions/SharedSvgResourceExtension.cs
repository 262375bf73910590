/*
 * XAML markup extension that turns the resource name given as Source into the path of an embedded
 * SVG. A null Source yields null.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Utils;

namespace NormeZo.UIComponents.Extensions
{
    [ContentProperty(nameof(Source))]
    internal class SharedSvgResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            return SharedSvgResourceUtils.GetSharedSvgResourcePath(Source);
        }
    }
}
