/*
 * A labelled separator control whose XAML-built child elements are driven by three bindable
 * properties. Each property's changing callback copies the new value straight into one named
 * child, so the children change before the property value itself is stored. The constructor sizes
 * the label area once from the children's height requests.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Commons.Components;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.Component
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SeparatorLabel : PatchedAbsoluteLayout
	{
		#region Attributes

		/// <summary>
		/// The changing callback writes the incoming value to MyLabel, so the label shows the bound
		/// string as soon as it is set.
		/// </summary>
		public static readonly BindableProperty TextProperty = 
            BindableProperty.Create(
                nameof(Text), 
                typeof(string), 
                typeof(SeparatorLabel),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) => 
                {
                    var separator = (SeparatorLabel)bindable;
                    separator.MyLabel.Text =(string)newValue;
                });

		/// <summary>
		/// The callback only runs when the value actually changes, so assigning White while the
		/// property is still at its White default leaves TopLayout's XAML colour untouched.
		/// </summary>
		public static readonly BindableProperty TopBackgroundColorProperty =
            BindableProperty.Create(
                nameof(TopBackgroundColor),
                typeof(Color),
                typeof(SeparatorLabel),
                defaultValue: Color.White,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
					var separator = (SeparatorLabel)bindable;
					separator.TopLayout.BackgroundColor = (Color)newValue;
				});

		public static readonly BindableProperty BottomBackgroundColorProperty =
            BindableProperty.Create(
                nameof(BottomBackgroundColor),
                typeof(Color),
                typeof(SeparatorLabel),
                defaultValue: Color.White,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
					var separator = (SeparatorLabel)bindable;
					separator.BottomLayout.BackgroundColor = (Color)newValue;
				});
		#endregion

		#region Constructor
		public SeparatorLabel()
		{
			InitializeComponent();
			// This must follow InitializeComponent, which creates the named children. The sum is
			// taken once, so later height changes are not reflected; for example, 10 + 10 + 1
			// gives 21.
			this.LabelLayout.HeightRequest =
				this.TopLayout.HeightRequest +
				this.BottomLayout.HeightRequest +
				this.Separator.HeightRequest;
		}
        #endregion

        #region Properties
        public string Text
        {	
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }
		public Color TopBackgroundColor
		{
			get => (Color)this.GetValue(TopBackgroundColorProperty);
			set => this.SetValue(TopBackgroundColorProperty, value);
		}

		public Color BottomBackgroundColor
		{
			get => (Color)this.GetValue(BottomBackgroundColorProperty);
			set => this.SetValue(BottomBackgroundColorProperty, value);
		}

        #endregion
    }
}
