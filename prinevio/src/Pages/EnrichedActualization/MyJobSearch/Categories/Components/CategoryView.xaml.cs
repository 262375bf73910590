/*
 * A list cell whose XAML-defined element named InternalContent takes its margin and padding from
 * two bindable properties. Each property's change callback copies the new Thickness straight onto
 * that element, so setting the property in XAML or through a binding restyles the inner content
 * without touching the template. The constructor builds the XAML tree, which has to exist before
 * either callback can reach InternalContent.
 */
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using NormeZo.Utils.Formaters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppResources = prinevio.Sources.Res.AppResources;
using prinevio.Sources.Utils.Accessibility;
using static prinevio.Sources.Pages.Constants.UIConstants;
using static prinevio.Sources.Pages.Constants.StylesConstants;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoryView : ViewCell
    {
        #region Internal properties

        /// <summary>
        /// Defaults to an all-zero Thickness. The callback fires only when the value changes, so
        /// leaving the property unset keeps whatever margin InternalContent was given in XAML.
        /// </summary>
        public static readonly BindableProperty InternalMarginProperty =
            BindableProperty.Create(nameof(InternalMargin),
                                    typeof(Thickness),
                                    typeof(CategoryView),
                                    new Thickness(),
                                    propertyChanged: (bindable, oldValue, newValue) => ((CategoryView)bindable).InternalContent.Margin = (Thickness)newValue);

        public Thickness InternalMargin
        {
            get { return (Thickness)GetValue(InternalMarginProperty); }
            set { SetValue(InternalMarginProperty, value); }
        }


        /// <summary>
        /// Same pattern as InternalMarginProperty, but the callback writes Padding instead of
        /// Margin on InternalContent.
        /// </summary>
        public static readonly BindableProperty InternalPaddingProperty =
            BindableProperty.Create(nameof(InternalPadding),
                                    typeof(Thickness),
                                    typeof(CategoryView),
                                    new Thickness(),
                                    propertyChanged: (bindable, oldValue, newValue) => ((CategoryView)bindable).InternalContent.Padding = (Thickness)newValue);

        public Thickness InternalPadding
        {
            get { return (Thickness)GetValue(InternalPaddingProperty); }
            set { SetValue(InternalPaddingProperty, value); }
        }
        #endregion

        public CategoryView()
        {
            // Creates InternalContent from the XAML; both property-changed callbacks dereference
            // it and rely on this having run.
            InitializeComponent();
        }
    }
}
