/*
 * Builds the text styles for home menu item labels from one shared UI constants config. Each span
 * property creates a fresh FormattedLabelSpan with a color, font size and font family. Each
 * converter property wraps one such span in a new FormatLabelConverter. Status and action spans
 * take their sizes from two settable virtual properties seeded in the constructor, so a subclass
 * or caller can resize them while the other spans keep the config's sizes. Status converters go
 * through one helper that fills in a size and family when none is given.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.LabelConverter
{
    public class DefaultHomeMenuItemLabelConverter : IHomeMenuItemLabelConverter
    {
        /// <summary>
        /// This is read on every access to a status span or converter, so a change after
        /// construction only affects objects built afterwards.
        /// </summary>
        public virtual double StatusTextFontSize { get; set; }

        public virtual double ActionTextFontSize { get; set; }

        protected HomeDefaultUiConstantsConfig ConstantsConfig { get; private set; }

        /// <summary>
        /// constantsConfig must not be null, since the constructor reads from it at once and would
        /// throw a NullReferenceException.
        /// </summary>
        public DefaultHomeMenuItemLabelConverter(HomeDefaultUiConstantsConfig constantsConfig)
        {
            ConstantsConfig = constantsConfig;
            StatusTextFontSize = ConstantsConfig.ActionBarStatusTextFontSize;
            ActionTextFontSize = ConstantsConfig.ActionTextFontSize;
        }

        /// <summary>
        /// A new span is created on each access, so a caller can change one without touching spans
        /// handed out elsewhere.
        /// </summary>
        public FormattedLabelSpan ActionTextFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionDefaultTextColor,
            FontSize = ActionTextFontSize,
            FontFamily = ConstantsConfig.ActionTextFontFamily
        };

        /// <summary>
        /// The size comes straight from the config, so neither font size property changes it.
        /// </summary>
        public FormattedLabelSpan InformationTextFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionBarInformationsTextColor,
            FontSize = ConstantsConfig.ActionBarInformationsTextFontSize,
            FontFamily = ConstantsConfig.ActionBarInformationsTextFontFamily
        };

        public FormattedLabelSpan DisabledStatusTextFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionBarStatusTextColorDisabled,
            FontSize = StatusTextFontSize,
            FontFamily = ConstantsConfig.ActionBarStatusTextFontFamily
        };

        public FormattedLabelSpan UnavailableStatusTextFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionBarStatusTextColorUnavailable,
            FontSize = StatusTextFontSize,
            FontFamily = ConstantsConfig.ActionBarStatusTextFontFamily
        };

        /// <summary>
        /// Secondary action text keeps the config's size even in subclasses that change
        /// ActionTextFontSize.
        /// </summary>
        public FormattedLabelSpan SecondaryActionTextFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionBarSecondaryActionTextColor,
            FontSize = ConstantsConfig.ActionBarSecondaryActionTextFontSize,
            FontFamily = ConstantsConfig.ActionBarSecondaryActionTextFontFamily,
        };

        public FormattedLabelSpan DisabledSecondaryActionTextFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionBarSecondaryActionTextColorDisabled,
            FontSize = ConstantsConfig.ActionBarSecondaryActionTextFontSize,
            FontFamily = ConstantsConfig.ActionBarSecondaryActionTextFontFamily,
        };

        /// <summary>
        /// Loading messages use their own config size rather than StatusTextFontSize, though their
        /// color is a status color.
        /// </summary>
        public FormattedLabelSpan LoadingMessageFormattedLabelSpan => new FormattedLabelSpan
        {
            ForegroundColor = ConstantsConfig.ActionBarStatusTextColorLoading,
            FontSize = ConstantsConfig.ActionBarLoadingMessageTextFontSize,
            FontFamily = ConstantsConfig.ActionBarLoadingMessageTextFontFamily
        };

        public FormatLabelConverter ActionTextFormatLabelConverter => new FormatLabelConverter
        {
            SpanFormats = new List<IFormattedLabelSpan> { ActionTextFormattedLabelSpan }
        };

        public FormatLabelConverter InformationsTextFormatLabelConverter => new FormatLabelConverter
        {
            SpanFormats = new List<IFormattedLabelSpan> { InformationTextFormattedLabelSpan },
        };

        /// <summary>
        /// Any negative fontSize, such as the default -1, falls back to StatusTextFontSize, while 0
        /// is kept as given. A null fontFamily falls back to the config's status font family.
        /// </summary>
        public FormatLabelConverter GetStatusTextFormatLabelConverter(
            Color textColor, double fontSize = -1, string fontFamily = null)
        {
            var formatLabelConverter = new FormatLabelConverter
            {
                SpanFormats = new List<IFormattedLabelSpan>
                {
                    new FormattedLabelSpan
                    {
                        ForegroundColor = textColor,
                        FontSize = fontSize >= 0 ? fontSize : StatusTextFontSize,
                        FontFamily = fontFamily ?? ConstantsConfig.ActionBarStatusTextFontFamily
                    }
                }
            };

            return formatLabelConverter;
        }

        /// <summary>
        /// This gives the same style as DisabledStatusTextFormattedLabelSpan, built through the
        /// helper with the default size and family.
        /// </summary>
        public FormatLabelConverter DisabledStatusTextFormatLabelConverter
            => GetStatusTextFormatLabelConverter(ConstantsConfig.ActionBarStatusTextColorDisabled);

        public FormatLabelConverter UnavailableStatusTextFormatLabelConverter
            => GetStatusTextFormatLabelConverter(ConstantsConfig.ActionBarStatusTextColorUnavailable);

        public FormatLabelConverter SecondaryActionTextFormatLabelConverter => new FormatLabelConverter
        {
            SpanFormats = new List<IFormattedLabelSpan>
            {
                SecondaryActionTextFormattedLabelSpan
            }
        };

        public FormatLabelConverter DisabledSecondaryActionTextFormatLabelConverter => new FormatLabelConverter
        {
            SpanFormats = new List<IFormattedLabelSpan>
            {
                DisabledSecondaryActionTextFormattedLabelSpan
            }
        };

        public FormatLabelConverter LoadingMessageFormatLabelConverter => new FormatLabelConverter
        {
            SpanFormats = new List<IFormattedLabelSpan>
            {
                LoadingMessageFormattedLabelSpan
            }
        };

    }
}
