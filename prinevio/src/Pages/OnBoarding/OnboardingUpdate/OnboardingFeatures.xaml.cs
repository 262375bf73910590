/*
 * Shows one onboarding feature as a stack layout of an icon and a name, binding the view to itself
 * and sizing the icon from the constructor arguments.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Onboarding.OnboardingUpdate
{
    public partial class OnboardingFeatureView : StackLayout
    {
        public OnboardingFeatureView(string icon, double iconWidth, double iconHeight, string name)
        {
            InitializeComponent();
            BindingContext = this;

            Icon = icon;
            Name = name;
			iconFeature.WidthRequest = iconWidth;
			iconFeature.HeightRequest = iconHeight;

            // The auto-properties raise no change notification themselves, so these calls push the
            // values set above to any bindings made when BindingContext was assigned.
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(Icon));
        }

        public string Name { get; private set; }
        public string Icon { get; private set; }
    }
}
