/*
 * Declares a formatter that builds a Xamarin.Forms FormattedString from a location name, post code
 * and highlight text.
 */
namespace SeldeTo.Core.Component.Autocompletion.Utils
{
    using System;
    using Xamarin.Forms;

    public interface IAutompletionFormatter
	{
        FormattedString Format(String locationName, String postCode, String highlight);
	}
}
