/*
 * Shows one summary entry for a status change declaration: a title plus four prefixed lines for
 * start date, end date, contract type and work time. Each bindable property has a change callback
 * that writes into a label declared in the XAML. All callbacks except the title's go through
 * UpdateLabel, which fills the resource template with the value, styles it with the shared
 * converter and shows or hides the label. After each such update, the declaration grid row is
 * collapsed to zero height unless at least one of those four labels is visible.
 */
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using System;
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Summary.Components
{
    public partial class StatusChangeSummaryItem : StackLayout
    {
        /// <summary>
        /// Built once in the constructor and shared by every UpdateLabel call, so all four detail
        /// labels get the same two span styles.
        /// </summary>
        private readonly FormatLabelConverter formater;

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(StatusChangeSummaryItem),
            string.Empty,
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) => {
                // The title bypasses the formatter and UpdateLabel, so changing it never affects
                // DeclarationRow's height.
                var label = (StatusChangeSummaryItem)bindable;
                label.TitleLabel.Text = (string)newValue;
            }
        );

        public static readonly BindableProperty StartDateProperty = BindableProperty.Create(
            nameof(StartDate),
            typeof(DateTime),
            typeof(StatusChangeSummaryItem),
            default(DateTime),
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                StatusChangeSummaryItem changeSummaryItem = (StatusChangeSummaryItem)bindable;
                // The DateTime is boxed as the object value, so it is never null here and the
                // label is always shown; its text comes from String.Format filling the resource
                // template with the date.
                changeSummaryItem.UpdateLabel(changeSummaryItem.StartDateLabel, AppResources.StatusChangeSummaryStartDateLabel, (DateTime)newValue);
            }
        );

        public static readonly BindableProperty EndDateProperty = BindableProperty.Create(
            nameof(EndDate),
            typeof(DateTime),
            typeof(StatusChangeSummaryItem),
            default(DateTime),
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                StatusChangeSummaryItem changeSummaryItem = (StatusChangeSummaryItem)bindable;
                changeSummaryItem.UpdateLabel(changeSummaryItem.EndDateLabel, AppResources.StatusChangeSummaryEndDateLabel, (DateTime)newValue);
            }
        );

        /// <summary>
        /// Xamarin.Forms runs the change callback only when the stored value actually changes, so
        /// assigning UNKNOW while it is still the default leaves the label as the XAML declares it.
        /// </summary>
        public static readonly BindableProperty ContractTypeProperty = BindableProperty.Create(
            nameof(ContractType),
            typeof(StatusChangeContractType),
            typeof(StatusChangeSummaryItem),
            StatusChangeContractType.UNKNOW,
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                StatusChangeSummaryItem changeSummaryItem = (StatusChangeSummaryItem)bindable;
                String contractType = String.Empty;
                
                switch ((StatusChangeContractType)newValue)
                {
                    case StatusChangeContractType.CDI:
                        contractType = AppResources.StatusChangeCDILabel;
                        break;
                    case StatusChangeContractType.CDD:
                        contractType = AppResources.StatusChangeCDDLabel;
                        break;
                    // Any other member, such as UNKNOW, leaves contractType empty; String.Empty is
                    // not null, so UpdateLabel still shows the label with only the template text
                    // and an empty value.
                    default:
                        break;
                }

                changeSummaryItem.UpdateLabel(changeSummaryItem.ContractTypeLabel, AppResources.StatusChangeSummaryContractTypeLabel, contractType);
            }
        );

        public static readonly BindableProperty WorkTimeProperty = BindableProperty.Create(
            nameof(WorkTime),
            typeof(StatusChangeWorkTime),
            typeof(StatusChangeSummaryItem),
            StatusChangeWorkTime.UNKNOW,
            BindingMode.OneWay,
            null,
            null,
            (bindable, oldValue, newValue) =>
            {
                StatusChangeSummaryItem changeSummaryItem = (StatusChangeSummaryItem)bindable;
                String workTime = String.Empty;

                // Same mapping pattern as the contract type: FULL and PARTIAL pick their resource
                // strings, anything else yields an empty but visible entry.
                switch ((StatusChangeWorkTime)newValue)
                {
                    case StatusChangeWorkTime.FULL:
                        workTime = AppResources.StatusChangeSummaryWorkTimeFullLabel;
                        break;
                    case StatusChangeWorkTime.PARTIAL:
                        workTime = AppResources.StatusChangeSummaryWorkTimePartialLabel;
                        break;
                    default:
                        break;
                }

                changeSummaryItem.UpdateLabel(changeSummaryItem.WorkTimeLabel, AppResources.StatusChangeSummaryWorkTimeLabel, workTime);
            }
        );

        /// <summary>
        /// CLR wrappers over the bindable properties; setting them goes through SetValue, which
        /// raises the change callbacks above.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public StatusChangeContractType ContractType
        {
            get { return (StatusChangeContractType)GetValue(ContractTypeProperty); }
            set { SetValue(ContractTypeProperty, value); }
        }

        public StatusChangeWorkTime WorkTime
        {
            get { return (StatusChangeWorkTime)GetValue(WorkTimeProperty); }
            set { SetValue(WorkTimeProperty, value); }
        }


        public StatusChangeSummaryItem()
        {
            // The first span style is bold text and the second is plain text, both at size 14,
            // using the shared UI constants.
            formater = new FormatLabelConverter()
            {
                SpanFormats = {
                    new FormattedLabelSpan()
                    {
                        ForegroundColor = UIConstants.CONTENT_BOLD_TEXT_TEXT_COLOR,
                        FontSize = 14,
                        FontFamily = UIConstants.CONTENT_BOLD_TEXT_FONT_FAMILY
                    },
                    new FormattedLabelSpan()
                    {
                        ForegroundColor = UIConstants.CONTENT_SIMPLE_TEXT_TEXT_COLOR,
                        FontSize = 14,
                        FontFamily = UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY
                    }
                }
            };

            // Runs after formater is assigned, so formater already exists by the time any property
            // change reaches UpdateLabel.
            InitializeComponent();
        }

        /// <summary>
        /// Formats text with value, renders it through formater into a FormattedString and then
        /// recomputes the shared row height; label must be one of the four detail labels for the
        /// row check to reflect it.
        /// </summary>
        private void UpdateLabel(Label label, string text, object value)
        {
            // A null value clears the formatted text and hides the label instead of formatting an
            // empty template.
            if (value != null)
            {
                label.FormattedText = (FormattedString) formater.Convert(String.Format(text, value), null, null, null);
                label.IsVisible = true;
            }
            else
            {
                label.FormattedText = null;
                label.IsVisible = false;
            }

            // Example: if only EndDateLabel is visible the row sizes to its content (Auto); once
            // all four are hidden the row height becomes 0 so the empty area takes no space.
            DeclarationRow.Height = StartDateLabel.IsVisible || EndDateLabel.IsVisible || ContractTypeLabel.IsVisible || WorkTimeLabel.IsVisible ? GridLength.Auto : new GridLength(0);
        }
    }
}
