/*
 * Shows the declaration period derived from ExpiryDate as an upper-cased label and exposes it to
 * screen readers as a single accessible element. The default DateTime counts as "no date" and
 * hides the header completely.
 */
using System;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    public partial class StatusUpdatePeriodHeader : StackLayout
    {
        public StatusUpdatePeriodHeader()
        {
            InitializeComponent();
        }

        public DateTime ExpiryDate 
        {
            get => (DateTime)GetValue(ExpiryDateProperty);
            set => SetValue(ExpiryDateProperty, value);
        }

        public static readonly BindableProperty ExpiryDateProperty = BindableProperty.Create(
            nameof(ExpiryDate), typeof(DateTime), typeof(StatusUpdatePeriodHeader), default(DateTime), BindingMode.OneWay, null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var statusUpdate = (StatusUpdatePeriodHeader)bindable;

                // The label is always removed from the accessibility tree; when a date is set, the
                // header itself carries the accessible name, so the period is announced once.
                AutomationProperties.SetIsInAccessibleTree(statusUpdate.periodLabel, false);
                // A value equal to default(DateTime) takes the hidden branch; any other date is
                // formatted with the DeclarationPeriodLabel resource.
                if (DateTime.Compare(default(DateTime), (DateTime)newValue) != 0)
                {
                    statusUpdate.periodLabel.Text = String.Format(AppResources.DeclarationPeriodLabel, ((DateTime)newValue)).ToUpper();
                    statusUpdate.IsVisible = true;
                    AutomationProperties.SetIsInAccessibleTree(statusUpdate, true);

                    // The spoken name comes from accessible variants of the same resource string
                    // and format, not from the upper-cased label text.
                    AutomationProperties.SetName(statusUpdate, string.Format(AppResources.DeclarationPeriodLabel.FormatKeyForAccessible(), ((DateTime)newValue)).FormatAccessible());
                }
                else
                {
                    // With no date, the header is removed from the accessibility tree and hidden,
                    // and its label is emptied.
                    AutomationProperties.SetIsInAccessibleTree(statusUpdate, false);
                    statusUpdate.periodLabel.Text = String.Empty;
                    statusUpdate.IsVisible = false;
                }
            });
    }
}
