/*
 * Builds an attachment summary block whose address line, bulleted supporting-document list and
 * free text are each shown only when their bindable property carries usable content. Each
 * property's propertyChanging callback works from the incoming value, so the named XAML labels and
 * layouts update as bindings assign values. Each callback also sets the screen-reader name of its
 * layout. The address is a comma-joined string, and the document list is a FormattedString
 * produced by a label converter.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Utils;
using prinevio.Sources.Utils.Accessibility;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.DI;
using NormeZo.Forms.Extras.Converters;
using NormeZo.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppResources = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateAttachmentItem : StackLayout
    {
        private readonly ILocalizationResxProvider _localizationResxProvider;

        public StatusUpdateAttachmentItem()
        {
            // Resolved before InitializeComponent, so the service is available by the time the
            // XAML elements exist.
            _localizationResxProvider = DependencyResolver.Current.Resolve<ILocalizationResxProvider>();
            InitializeComponent();
        }

        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address), typeof(List<string>), typeof(StatusUpdateAttachmentItem), null, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var item = (StatusUpdateAttachmentItem)bindable;
            // A null, empty or all-blank list gives a null address, which hides the whole address
            // layout below.
            var address = item.GetAddress((List<string>)newValue);
            item.AddressLabel.Text = address;
            item.AddressLayout.IsVisible = address != null;
            AutomationProperties.SetIsInAccessibleTree(item.AddressLayout, true);
            // The spoken name is the localized address caption joined with the address text, so
            // readers hear the caption before the value.
            AutomationProperties.SetName(item.AddressLayout, new List<string> { AppResources.StatusUpdateConfirmationAddressLabel, address }.Join());
        });

        public List<string> Address
        {
            get => (List<string>)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        public static readonly BindableProperty JustificatoryCodesProperty = BindableProperty.Create(nameof(JustificatoryCodes), typeof(List<string>), typeof(StatusUpdateAttachmentItem), null, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var item = (StatusUpdateAttachmentItem)bindable;
            // Null when the code list is null or empty; SupportsLayout is then hidden and its
            // accessible name becomes null through the null-conditional call.
            var justifList = item.GetJustifList((List<string>)newValue);
            item.SupportsLabel.FormattedText = justifList;
            item.SupportsLayout.IsVisible = justifList != null;
            AutomationProperties.SetIsInAccessibleTree(item.SupportsLayout, true);
            AutomationProperties.SetName(item.SupportsLayout, justifList?.ToString().FormatAccessible());
        });

        public List<string> JustificatoryCodes
        {
            get => (List<string>)GetValue(JustificatoryCodesProperty);
            set => SetValue(JustificatoryCodesProperty, value);
        }

        private const string BULLET = "•";

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(StatusUpdateAttachmentItem), null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var item = (StatusUpdateAttachmentItem)bindable;
                item.TextLabel.Text = (string)newValue;
                // A null text hides the label, while an empty string keeps it visible with no
                // content.
                item.TextLabel.IsVisible = (string)newValue != null;
            });

        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(Style), typeof(StatusUpdateAttachmentItem), null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var item = (StatusUpdateAttachmentItem)bindable;
                item.TextLabel.Style = (Style)newValue;
            });

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }

        /// <summary>
        /// Pairs the bullet-formatted list text with per-span styles so FormatLabelConverter can
        /// turn it into a FormattedString.
        /// </summary>
        private FormattedString GetJustifList(ICollection<string> stringList)
        {
            if (stringList != null && stringList.Count > 0)
            {
                // The same BULLET constant is handed to the helper that assembles the text the
                // spans are applied to.
                var fullAttachmentList = StatusUpdateAttachmentHelper.BuildAttachmentList(stringList, BULLET, true);
                var formattedLabelSpans = new List<IFormattedLabelSpan>();
                var numberOfJustifs = stringList.Select(x => !string.IsNullOrWhiteSpace(x)).Count();
                if (numberOfJustifs > 0)
                {
                    var converter = new FormatLabelConverter();
                    // Each pass queues three span formats in the order plain, bold, plain. For
                    // example, two entries give six formats.
                    for (var j = 0; j < numberOfJustifs; j++)
                    {
                        formattedLabelSpans.Add(new FormattedLabelSpan
                        { FontSize = 14, ForegroundColor = UIConstants.CONTENT_SIMPLE_TEXT_TEXT_COLOR, FontFamily = UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY });
                        formattedLabelSpans.Add(new FormattedLabelSpan
                        { FontSize = 14, ForegroundColor = UIConstants.CONTENT_BOLD_TEXT_TEXT_COLOR, FontFamily = UIConstants.CONTENT_BOLD_TEXT_FONT_FAMILY });
                        formattedLabelSpans.Add(new FormattedLabelSpan
                        { FontSize = 14, ForegroundColor = UIConstants.CONTENT_SIMPLE_TEXT_TEXT_COLOR, FontFamily = UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY });
                    }
                    converter.SpanFormats = formattedLabelSpans;

                    // Only the value argument is used here; the target type, parameter and culture
                    // are passed as null.
                    return (FormattedString)converter.Convert(fullAttachmentList, null, null, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Joins the non-blank entries with ", " and skips blank ones, so a blank entry adds no
        /// stray separator. For example, ["1 rue A", " ", "Paris"] gives "1 rue A, Paris".
        /// </summary>
        private string GetAddress(ICollection<string> stringList)
        {
            var fullAttachmentList = string.Empty;
            if (stringList != null && stringList.Count > 0)
            {
                foreach (var attachment in stringList)
                {
                    if (!string.IsNullOrWhiteSpace(attachment))
                    {
                        // The first non-blank entry starts the string, so the result never begins
                        // with a separator.
                        if (string.IsNullOrWhiteSpace(fullAttachmentList))
                        {
                            fullAttachmentList = attachment;
                        }
                        else
                        {
                            fullAttachmentList = $"{fullAttachmentList}, {attachment}";
                        }
                    }
                }
            }
            // The empty accumulator becomes null, which is the signal the callback uses to hide
            // AddressLayout.
            return string.IsNullOrWhiteSpace(fullAttachmentList) ? null : fullAttachmentList;
        }
    }
}
