/*
 * Shows or hides a bar by animating its height and keeps its screen-reader state in step with a
 * view model resolved from the dependency container on every access. Changes to the bindable
 * IsRetryBarNeeded flag start the height animation and refresh accessibility. The view model's
 * text changes refresh only the spoken name.
 */
using NormeZo.Commons.Components;
using NormeZo.DI;
using Xamarin.Forms;
using prinevio.Sources.Utils;
using System.Collections.Generic;

using prinevio.Sources.Utils.Accessibility;
using System.ComponentModel;

namespace prinevio.Sources.Pages.Home.RetryServiceConnectionBar.Component
{
    public partial class RetryServiceConnectionBar : ZaltevanGestureView
    {
        private const uint COLLAPSE_AND_EXPAND_ANIMATION_TIME = 300;

        private const double REQUESTED_HEIGHT = 37;

        public static readonly BindableProperty IsRetryBarNeededProperty =
            BindableProperty.Create("IsRetryBarNeeded", typeof(bool), typeof(RetryServiceConnectionBar),
                    false, BindingMode.OneWay, null,
                    (bindable, oldValue, newValue) => ((RetryServiceConnectionBar)bindable).OnIsRetryBarNeededPropertyChanged());

        public RetryServiceConnectionBar()
        {
            // This must run before UpdateAccessibility, because ContentLayout comes from the XAML
            // it loads.
            InitializeComponent();
            BindingContext = Vm;
            UpdateAccessibility();

            Vm.PropertyChanged += HandleOnVmPropertyChanged;

            // The change callback is not raised for the default false value, so the starting state
            // is applied here by hand.
            OnIsRetryBarNeededPropertyChanged();
        }

        private void UpdateAccessibility()
        {
            AutomationProperties.SetIsInAccessibleTree(ContentLayout, IsRetryBarNeeded);
            // The spoken name joins the bar text and the retry text, so both are read as one
            // element.
            AutomationProperties.SetName(ContentLayout, new List<string> { Vm.BarText, Vm.RetryText }.Join());
        }

        private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other view model properties are ignored because they don't feed the spoken name.
            if (e.PropertyName.Equals(nameof(Vm.BarText)) || e.PropertyName.Equals(nameof(Vm.RetryText)))
            {
                UpdateAccessibility();
            }
        }

        private RetryServiceConnectionBarViewModel Vm => DependencyResolver.Current.Resolve<RetryServiceConnectionBarViewModel>();

        public bool IsRetryBarNeeded
        {
            get { return (bool) GetValue(IsRetryBarNeededProperty); }
            set { SetValue(IsRetryBarNeededProperty, value); }
        }

        private void OnIsRetryBarNeededPropertyChanged()
        {
            PageUtils.AnimateExpandCollapseForVisibility(this, REQUESTED_HEIGHT, IsRetryBarNeeded, COLLAPSE_AND_EXPAND_ANIMATION_TIME);
            // This also refreshes the accessible-tree flag, so a hidden bar is left out of the
            // accessibility tree.
            UpdateAccessibility();
        }
    }
}
