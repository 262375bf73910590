/*
 * Shows one row of a status-update calendar list: the period's month, its start and end dates, and
 * its payment date. Setting Period, usually through binding, runs UpdateItem from the
 * property-changing callback, which fills three labels from resource format strings and gives each
 * label a screen-reader name. The period and payment labels share one converter and the same two
 * span styles.
 */
using System;
using System.Collections.Generic;
using NormeZo.Forms.Extras.Converters;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Calendar.Model;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.StylesConstants;
using static prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.List.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateCalendarListItem : StackLayout
    {
        public StatusUpdateCalendarListItem() => InitializeComponent();

        public static readonly BindableProperty PeriodProperty =
            BindableProperty.Create(
                propertyName: nameof(Period),
                returnType: typeof(StatusUpdateManagedPeriod),
                declaringType: typeof(StatusUpdateCalendarListItem),
                defaultValue: default(StatusUpdateManagedPeriod),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    // The callback runs before the new value is stored, so the new period is read
                    // from newValue instead of the Period getter.
                    var managedPeriod = newValue as StatusUpdateManagedPeriod;

                    // A null value, or one whose Period is null, skips the update, so the labels
                    // keep whatever text they already show.
                    if (managedPeriod?.Period != null)
                    {
                        (bindable as StatusUpdateCalendarListItem)?.UpdateItem(managedPeriod);
                    }
                });

        public StatusUpdateManagedPeriod Period
        {
            get => (StatusUpdateManagedPeriod)GetValue(PeriodProperty);
            set => SetValue(PeriodProperty, value);
        }

        private void UpdateItem(StatusUpdateManagedPeriod managedPeriod)
        {
            // The month text comes from StartDate through the resource format string and is
            // upper-cased with the current culture.
            MonthLabel.Text = string.Format(AppResources.StatusUpdateCalendarMonthLabel, managedPeriod.Period.StartDate).ToUpper();
            AutomationProperties.SetIsInAccessibleTree(MonthLabel, true);
            // The accessible name is set to the upper-cased display text, so screen readers read
            // exactly what is shown.
            AutomationProperties.SetName(MonthLabel, MonthLabel.Text);

            var labelStartFormat = new FormattedLabelSpan
            {
                ForegroundColor = UIConstants.STATUS_UPDATE_CALENDAR_PERIOD_LABEL_TEXT_COLOR,
                FontSize = 14,
                FontFamily = UIConstants.FONT_FAMILY_LIGHT,
            };
            var labelDateFormat = new FormattedLabelSpan
            {
                ForegroundColor = UIConstants.STATUS_UPDATE_CALENDAR_PERIOD_DATE_TEXT_COLOR,
                FontSize = 14,
                FontFamily = UIConstants.FONT_FAMILY_LIGHT,
            };
            // One converter holds both span formats in this order and is reused for the period and
            // payment labels, so the two rows look the same.
            var spanFormatter = new FormatLabelConverter { SpanFormats = new List<IFormattedLabelSpan> { labelStartFormat, labelDateFormat } };

            PeriodLabel.FormattedText = (FormattedString)spanFormatter.Convert(
                string.Format(AppResources.StatusUpdateCalendarPeriodLabel, managedPeriod.Period.StartDate, managedPeriod.Period.EndDate),
                null,
                null,
                null);

            // The screen-reader text is built from the FormatKeyForAccessible form of the same
            // resource string, using the same dates, instead of from the styled text.
            var periodLabelAccessible = string.Format(
                AppResources.StatusUpdateCalendarPeriodLabel.FormatKeyForAccessible(),
                managedPeriod.Period.StartDate,
                managedPeriod.Period.EndDate);
            AutomationProperties.SetIsInAccessibleTree(PeriodLabel, true);
            AutomationProperties.SetName(PeriodLabel, periodLabelAccessible);

            // The payment line passes only PaymentDate, as the format's single argument.
            PaymentLabel.FormattedText = (FormattedString)spanFormatter.Convert(
                string.Format(AppResources.StatusUpdateCalendarPaymentLabel, managedPeriod.Period.PaymentDate),
                null,
                null,
                null);

            var paymentLabelAccessible = string.Format(
                AppResources.StatusUpdateCalendarPaymentLabel.FormatKeyForAccessible(),
                managedPeriod.Period.PaymentDate);
            AutomationProperties.SetIsInAccessibleTree(PaymentLabel, true);
            AutomationProperties.SetName(PaymentLabel, paymentLabelAccessible);
        }
    }
}
