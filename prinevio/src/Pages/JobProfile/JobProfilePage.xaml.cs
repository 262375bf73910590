/*
 * Shows a job profile page whose content comes from a view model resolved through the dependency
 * resolver. The constructor fills the view model from the profile's sections, builds the XAML,
 * then copies image, header text, accessible name, layout and background choices from it. A
 * handler on the scroll view's property changes recolours the scroll view as it scrolls, and is
 * detached on dispose.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Model.JobProfile.Data;

namespace prinevio.Sources.Pages.JobProfile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class JobProfilePage : PeContentPage
    {
        /*************************************************************/
        /************************** PROPERTIES ***********************/
        /*************************************************************/

        private IJobProfileViewModel Vm => Vm<JobProfileViewModel>();

        /*************************************************************/
        /************************** METHODS **************************/
        /*************************************************************/

		public JobProfilePage(JobProfileData jobProfile) : base(DependencyResolver.Current.Resolve<JobProfileViewModel>())
		{
            // The view model is filled before any of its properties are read below.
            Vm.Init(jobProfile.JobProfileSections);

			// Named XAML elements such as Illustration exist only after this call.
			InitializeComponent();

            Illustration.Source = Vm.ImageSource;
			HeaderLabel.Text = Vm.HeaderLabel;
            AutomationProperties.SetName(HeaderLabel, Vm.HeaderLabelAccessible);
            ImageAndTitleContent.VerticalOptions = Vm.HasJobProfileSections ? LayoutOptions.Fill : LayoutOptions.CenterAndExpand;
            BackgroundColor = Vm.HasJobProfileSections ? UIConstants.DAC_BACKGROUND_COLOR : UIConstants.BACKGROUND_COLOR;
			// Sets the scroll view colour once before any scroll notification arrives.
			UpdateScrollViewBackgroundColor();

            JobProfileScrollView.PropertyChanged += OnScrollviewPropertyChanged;
        }

        /*************************************************************/
        /**************************** EVENTS *************************/
        /*************************************************************/

        public override void RemoveListenersOnDispose()
        {
            // Detaches the handler attached in the constructor so the scroll view stops calling
            // back into this page.
            JobProfileScrollView.PropertyChanged -= OnScrollviewPropertyChanged;
            base.RemoveListenersOnDispose();
        }

        private void OnScrollviewPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only ScrollY changes trigger a recolour, and other property notifications are
            // ignored.
            if (args.PropertyName == nameof(ScrollView.ScrollY))
            {
                UpdateScrollViewBackgroundColor();
            }
        }

		private void UpdateScrollViewBackgroundColor()
		{
			// For example, at ScrollY 0 or above the page colour is used, while a negative ScrollY
			// gives BACKGROUND_COLOR. Without sections both colours are BACKGROUND_COLOR, so
			// nothing visibly changes.
			JobProfileScrollView.BackgroundColor = JobProfileScrollView.ScrollY >= 0 ? BackgroundColor : UIConstants.BACKGROUND_COLOR;
		}
	}
}
