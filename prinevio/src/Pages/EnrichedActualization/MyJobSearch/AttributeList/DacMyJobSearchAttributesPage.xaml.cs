/*
 * Base popup page that shows a swappable content view beneath a question header, keeping that
 * content pushed down by the header's measured height. It forwards item appearance and the Android
 * back button to its view model. Subclasses pass the view model through the protected constructor.
 * The size listener added at construction is removed again in RemoveListenersOnDispose.
 */
using System;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public abstract partial class DacMyJobSearchAttributesPage : PeContentPage, Component.PopupPages.IPopupMultiPageItem
	{
		/// <summary>
		/// The change callback writes the new view straight into ContentContainer, so binding null
		/// empties the container.
		/// </summary>
		public static readonly Xamarin.Forms.BindableProperty InternalContentViewProperty =
			Xamarin.Forms.BindableProperty.Create(
						"InternalContentView",
											   typeof(Xamarin.Forms.View),
											typeof(DacMyJobSearchAttributesPage),
											default(Xamarin.Forms.View),
								 propertyChanged: (bindable, oldValue, newValue) => ((DacMyJobSearchAttributesPage)bindable).ContentContainer.Content = (Xamarin.Forms.View)newValue,
															 defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
		public Xamarin.Forms.View InternalContentView
		{
			get { return (Xamarin.Forms.View)GetValue(InternalContentViewProperty); }
			set { SetValue(InternalContentViewProperty, value); }
		}

		protected DacMyJobSearchAttributesPage(IDacMyJobSearchAttributesViewModel viewModel)
			: base(viewModel)
		{
			// Must run before the next call, since QuestionContentView only exists once the XAML
			// is loaded.
			InitializeComponent();
			AddListenersOnConstruction();
		}

		private IDacMyJobSearchAttributesViewModel Vm => Vm<IDacMyJobSearchAttributesViewModel>();

		/// <summary>
		/// If no view model is attached, the call does nothing.
		/// </summary>
		public virtual void OnItemAppearing() => Vm?.OnItemAppearing();
		public virtual void OnItemDisappearing() => Vm?.OnItemDisappearing();

		private void AddListenersOnConstruction()
			=> QuestionContentView.SizeChanged += HandleQuestionContentViewSizeChanged;

		public override void RemoveListenersOnDispose()
		{
			QuestionContentView.SizeChanged -= HandleQuestionContentViewSizeChanged;
			base.RemoveListenersOnDispose();
		}

		/// <summary>
		/// The top margin tracks the header height. For example, a header 120 units high gives a
		/// margin of (0, 120, 0, 0), so content starts just below it.
		/// </summary>
		private void HandleQuestionContentViewSizeChanged(object sender, EventArgs e)
			=> ContentContainer.Margin = new Xamarin.Forms.Thickness(0, QuestionContentView.Height, 0, 0);

		/// <summary>
		/// The view model is asked first, and the base handling runs only when it returns false.
		/// </summary>
		public override bool OnAndroidBackButtonPressed() => Vm.HandleAndroidBackButton() || base.OnAndroidBackButtonPressed();
	}
}
