/*
 * Makes a new Binding from an existing one's path, mode, converter, converter parameter, string
 * format and source; no other Binding setting is carried over.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Extensions.Bindings
{
    public static class BindingExtensions
    {
        public static Binding Clone(this Binding binding)
        {
            return new Binding(binding.Path,
                               binding.Mode,
                               binding.Converter,
                               binding.ConverterParameter,
                               binding.StringFormat,
                               binding.Source);
        }
    }
}
