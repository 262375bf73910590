/*
 * Shows a collapsible home-page message bar whose visibility follows the view model's
 * ShouldDisplayMessage. Every HasMessage change, and the parent's first Width change, re-measures
 * the content's natural height and animates the bar open or closed on the main thread.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils;
using NormeZo.CrossDevice;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MessageBar.Component
{
    public partial class HomeMessageBar : ContentView
    {
        /// <summary>
        /// The callback runs whenever the bound value changes, so the bar animates each time the
        /// view model flips ShouldDisplayMessage.
        /// </summary>
        public static readonly BindableProperty HasMessageProperty =
            BindableProperty.Create(nameof(HasMessage), typeof(bool), typeof(HomeMessageBar),
                                     true, BindingMode.OneWay,
                                     propertyChanged: (bindable, oldValue, newValue) =>
                                     {
                                         var homeMessageBar = ((HomeMessageBar)bindable);
                                         homeMessageBar.UpdateVisibility();
                                     });

        const uint COLLAPSE_AND_EXPAND_ANIMATION_TIME = 300;

        public HomeMessageBar()
        {
            InitializeComponent();
            BindingContext = DependencyResolver.Current.Resolve<HomeMessageBarViewModel>();
            // The binding must be created after BindingContext is assigned, because Vm is a cast
            // of BindingContext.
            SetBinding(HasMessageProperty, new Binding(nameof(HomeMessageBarViewModel.ShouldDisplayMessage), source: Vm));
            Vm.Init();
            UpdateVisibility();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (Parent is VisualElement parentAsVisualElement)
            {
                // Measuring needs a width, and before layout this view may not have one yet, so
                // the parent is watched until its width arrives.
                parentAsVisualElement.PropertyChanged += OnParentPropertyChanged;
            }
        }

        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName == nameof(Width))
            {
                if (Parent is VisualElement parentAsVisualElement)
                {
                    // Unsubscribing on the first Width change means later resizes do not re-run
                    // the animation.
                    parentAsVisualElement.PropertyChanged -= OnParentPropertyChanged;
                }

                UpdateVisibility();
            }
        }

        public void UpdateVisibility()
        {
            MainThread.Invoke(() =>
            {
                var height = ComputeContainerHeight();
                PageUtils.AnimateExpandCollapseForVisibility(this, height, HasMessage, COLLAPSE_AND_EXPAND_ANIMATION_TIME);
            });
        }

        double ComputeContainerHeight()
        {
            double height = 0;

            // Making the view visible and resetting HeightRequest to -1 (unset) lets Measure
            // report the full content height even after an earlier collapse hid or shrank it.
            IsVisible = true;
            HeightRequest = -1;

            // Uses the parent's width when this view has none yet, and -1 if neither is known.
            var desiredWidth = this.Width <= 0 ? ( this.Parent as VisualElement)?.Width ?? -1 : this.Width;

            height = Measure(desiredWidth, double.PositiveInfinity).Request.Height;
            return height;
        }

        public HomeMessageBarViewModel Vm => (HomeMessageBarViewModel) BindingContext;

        public bool HasMessage
        {
            get { return (bool)GetValue(HasMessageProperty); }
            set { SetValue(HasMessageProperty, value); }
        }
    }
}
