/*
 * Shows a text label and an icon, each fed by a bindable property whose change callback copies the
 * new value into a child element, MyText or MyIcon. Both properties default to null and are
 * one-way. The callbacks write straight to those children, so they rely on InitializeComponent
 * having created them first.
 */
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Components
{
    public partial class CompensationStatusNoNeedContent : ZaltevanStackLayout
    {
        public CompensationStatusNoNeedContent()
        {
            // Builds the children from the markup, including MyText and MyIcon, which both
            // property callbacks write to.
            InitializeComponent();
        }

        #region Properties
        //Text description
        public static BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(CompensationStatusNoNeedContent), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                CompensationStatusNoNeedContent contentStatus = (CompensationStatusNoNeedContent)bindable;
                // Setting Title to null passes null to the label.
                contentStatus.MyText.Text = (string)newValue;
                // The height request is cleared, so the label sizes to its wrapped text at its real
                // width, following each new Title.
                contentStatus.MyText.HeightRequest = -1;
            });
        /// <summary>
        /// Direct sets and bindings both go through TitleProperty, so either one runs the callback
        /// above.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        //Image of the component
        public static BindableProperty IconSourceProperty =
            BindableProperty.Create("IconSource", typeof(ImageSource), typeof(CompensationStatusNoNeedContent), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                CompensationStatusNoNeedContent contentStatus = (CompensationStatusNoNeedContent)bindable;
                // A null IconSource is skipped, so clearing the property keeps the last image on
                // screen while the getter returns null.
                if (newValue != null)
                {
                    contentStatus.MyIcon.Source = (ImageSource)newValue;
                }
            });
        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }
        #endregion
    }
}
