/*
 * Contract that supplies the formatting objects a home menu item uses to render its labels. It
 * gives one formatted span per label kind and matching format converters for the information,
 * status, secondary action, loading and action texts, including the disabled and unavailable
 * variants.
 */
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.LabelConverter
{
    public interface IHomeMenuItemLabelConverter
    {
        FormattedLabelSpan ActionTextFormattedLabelSpan { get; }
        FormattedLabelSpan InformationTextFormattedLabelSpan { get; }
        FormattedLabelSpan DisabledStatusTextFormattedLabelSpan { get; }
        FormattedLabelSpan UnavailableStatusTextFormattedLabelSpan { get; }
        FormattedLabelSpan SecondaryActionTextFormattedLabelSpan { get; }
        FormattedLabelSpan DisabledSecondaryActionTextFormattedLabelSpan { get; }
        FormattedLabelSpan LoadingMessageFormattedLabelSpan { get; }

        FormatLabelConverter InformationsTextFormatLabelConverter { get; }

        /// <summary>
        /// This is the only converter built from arguments. Callers give a text color and may omit
        /// the rest, in which case fontSize arrives as -1 and fontFamily as null.
        /// </summary>
        FormatLabelConverter GetStatusTextFormatLabelConverter(Color textColor, double fontSize = -1, string fontFamily = null);
        FormatLabelConverter DisabledStatusTextFormatLabelConverter { get; }
        FormatLabelConverter UnavailableStatusTextFormatLabelConverter { get; }
        FormatLabelConverter SecondaryActionTextFormatLabelConverter { get; }
        FormatLabelConverter DisabledSecondaryActionTextFormatLabelConverter { get; }
        FormatLabelConverter LoadingMessageFormatLabelConverter { get; }
        FormatLabelConverter ActionTextFormatLabelConverter { get; }
    }
}
