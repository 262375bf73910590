/*
 * Shows an action-sheet popup whose view model comes from the dependency container. Initialize
 * passes the add-file action, optional old file and optional callback to that view model. Once
 * parented, screen-reader focus moves to the title.
 */
using SeldeTo.GED;
using System.Threading.Tasks;
using NormeZo.DI;
using NormeZo.Forms.Extras.Extensions.VisualElements;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.SelectionList.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadSourceActionView : NormeZo.UIComponents.Views.Popups.AbstractActionSheetPopup
	{
		public UploadSourceActionView ()
		{
			InitializeComponent();

            // Vm casts this value, so assigning another type to BindingContext makes Vm throw
            // InvalidCastException.
            BindingContext = DependencyResolver.Current.Resolve<UploadSourceActionViewModel>();
		}

        public UploadSourceActionViewModel Vm => (UploadSourceActionViewModel)BindingContext;

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Posting to the main thread queues the focus change instead of running it inside
            // OnParentSet.
            Device.BeginInvokeOnMainThread(() =>
            {
                AccessibilityUtils.FocusOnElement(TitleLabel);
            });
        }

        /// <summary>
        /// oldFile and callback default to null and are forwarded unchanged.
        /// </summary>
        public void Initialize(UploadAddFileAction addFileAction, IUploadableFile oldFile = null, System.Func<Task> callback = null)
        {
            Vm.Initialize(addFileAction, oldFile, callback);
        }

        public void PostInit()
        {
            if(Device.RuntimePlatform == Device.iOS)
            {
                VisualElementExtension.SetTag(this, 777);
            }
        }

        public override void Dismissed()
        {

        }
    }
}
