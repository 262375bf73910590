/*
 * Renders the Forms DatePicker with no padding, a transparent background and a transparent hint.
 * It keeps the native view's content description equal to the selected date.
 */
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using DatePicker = Xamarin.Forms.DatePicker;

namespace NormeZo.UIComponents.Droid.Controls.InputFields.Internals
{
    public class DSInputFieldDatePickerRenderer : DatePickerRenderer
    {
        public DSInputFieldDatePickerRenderer(Context context) : base(context)
        {
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            // Styling is applied only when a new element attaches. The description is set right
            // away, so it is valid before any Date change.
            if (e.NewElement != null)
            {
                Control.SetPadding(0, 0, 0, 0);
                Control.SetBackgroundColor(Color.Transparent);
                Control.SetHintTextColor(ColorStateList.ValueOf(Color.Transparent));
                UpdateAccessibility();
            }
        }
        
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == DatePicker.DateProperty.PropertyName)
            {
                UpdateAccessibility();
            }
        }

        private void UpdateAccessibility()
        {
            // Formats the date with the current culture as day, month and year. It is refreshed
            // only when the Date property changes.
            Control.ContentDescription = $"{Element.Date:dd MMMMM yyyy}";
        }
    }
}
