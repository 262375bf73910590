/*
 * Shows a period label for a bindable expiry date, formatting it into an upper-cased localized
 * string and hiding the whole header while the date is unset.
 */
using System;
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Component
{
    public partial class StatusUpdatePeriodHeader : StackLayout
    {
        public static BindableProperty ExpiryDateProperty =
            BindableProperty.Create("ExpiryDate", typeof(DateTime), typeof(StatusUpdatePeriodHeader), default(DateTime),
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    // A default DateTime (DateTime.MinValue) counts as no date, so the label is
                    // cleared and the header hidden; any other date is passed as the single
                    // argument to the resource format string.
                    if (DateTime.Compare(default(DateTime), (DateTime)newValue) != 0)
                    {
                        ((StatusUpdatePeriodHeader)bindable).periodLabel.Text = String.Format(AppResources.DeclarationPeriodLabel, (DateTime)newValue).ToUpper();
                        ((StatusUpdatePeriodHeader)bindable).IsVisible = true;
                    }
                    else
                    {
                        ((StatusUpdatePeriodHeader)bindable).periodLabel.Text = string.Empty;
                        ((StatusUpdatePeriodHeader)bindable).IsVisible = false;
                    }
                });

        public DateTime ExpiryDate { get => (DateTime)GetValue(ExpiryDateProperty); set => SetValue(ExpiryDateProperty, value); }

        public StatusUpdatePeriodHeader()
        {
            // Has to run before ExpiryDate is assigned, because the changing callback writes
            // straight to periodLabel.
            InitializeComponent();
        }
    }
}
