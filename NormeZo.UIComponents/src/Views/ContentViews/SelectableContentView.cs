/*
 * Turns a clickable view into a toggle that shows different colors when selected. It hides the
 * base BackgroundColor, PressedColor and TouchUpCommand with properties of its own, which hold the
 * unselected colors and the consumer's command. The effective colors are written into the base
 * members. Each selected color falls back to its unselected counterpart when left at
 * Color.Default. The constructor installs an internal command in the base. A click runs the
 * consumer command, then flips IsSelected, and that change repaints all three colors through
 * OnPropertyChanged.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.ContentViews
{
    public class SelectableContentView : ClickableContentView
    {
        #region Bindable Properties
        //Override
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ClickableContentView), Color.Default, propertyChanged:
                                                                (bindable, oldValue, newValue) =>
                                                                {
                                                                    ((SelectableContentView)bindable).OnBackgroundColorPropertyChanged((Color)newValue);
                                                                });
        //Override
        public static readonly BindableProperty PressedColorProperty = BindableProperty.Create(nameof(PressedColor), typeof(Color), typeof(ClickableContentView), Color.Default, propertyChanged:
                                                                (bindable, oldValue, newValue) =>
                                                                {
                                                                    ((SelectableContentView)bindable).OnPressedColorPropertyChanged((Color)newValue);
                                                                });
        /// <summary>
        /// Left at Color.Default, the selected background falls back to BackgroundColor.
        /// </summary>
        public static readonly BindableProperty SelectedColorProperty = BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(SelectableContentView), Color.Default, propertyChanged:
                                                                (bindable, oldValue, newValue) =>
                                                                {
                                                                    ((SelectableContentView)bindable).OnSelectedColorPropertyChanged((Color)newValue);
                                                                });
        public static readonly BindableProperty SelectedPressedColorProperty = BindableProperty.Create(nameof(SelectedPressedColor), typeof(Color), typeof(SelectableContentView), Color.Default, propertyChanged:
                                                                (bindable, oldValue, newValue) =>
                                                                {
                                                                    ((SelectableContentView)bindable).OnSelectedPressedColorPropertyChanged((Color)newValue);
                                                                });
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SelectableContentView), Color.Default, propertyChanged:
                                                                (bindable, oldValue, newValue) =>
                                                                {
                                                                    ((SelectableContentView)bindable).OnBorderColorPropertyChanged((Color)newValue);
                                                                });
        public static readonly BindableProperty SelectedBorderColorProperty = BindableProperty.Create(nameof(SelectedBorderColor), typeof(Color), typeof(SelectableContentView), Color.Default, propertyChanged:
                                                                (bindable, oldValue, newValue) =>
                                                                {
                                                                    ((SelectableContentView)bindable).OnSelectedBorderColorPropertyChanged((Color)newValue);
                                                                });
        /// <summary>
        /// The binding is two-way, so a toggle caused by a click is written back to the bound
        /// source. There is no change callback here; OnPropertyChanged reacts to the change
        /// instead.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SelectableContentView), false, defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// When false, a click runs the command but leaves IsSelected unchanged, so selection can
        /// only be driven from code or a binding.
        /// </summary>
        public static readonly BindableProperty AutoSwitchOnClickProperty = BindableProperty.Create(nameof(AutoSwitchOnClick), typeof(bool), typeof(SelectableContentView), true, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// This hides the base TouchUpCommand. The consumer's command is stored here, while the
        /// base property keeps the internal wrapper.
        /// </summary>
        public static readonly BindableProperty TouchUpCommandProperty = BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(SelectableContentView), null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty TouchUpCommandParameterProperty = BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(SelectableContentView), null, defaultBindingMode: BindingMode.OneWay);
        #endregion
		public SelectableContentView()
		{
            // Only the base property receives the wrapper. Assigning TouchUpCommand through a
            // ClickableContentView reference reaches that base property and replaces the wrapper,
            // which stops the toggling.
            base.TouchUpCommand = CreateInnerTouchUpCommand();
		}
		/// <summary>
		/// BackgroundColor holds the unselected color. The color actually shown is
		/// base.BackgroundColor, which may be SelectedColor instead.
		/// </summary>
		public Color BackgroundColor
		{
			get { return (Color)GetValue(BackgroundColorProperty); }
			set { SetValue(BackgroundColorProperty, value); }
		}
		public Color PressedColor
		{
			get { return (Color)GetValue(PressedColorProperty); }
			set { SetValue(PressedColorProperty, value); }
		}
		public Color SelectedColor
		{
			get { return (Color)GetValue(SelectedColorProperty); }
			set { SetValue(SelectedColorProperty, value); }
		}
		public Color SelectedPressedColor
		{
			get { return (Color)GetValue(SelectedPressedColorProperty); }
			set { SetValue(SelectedPressedColorProperty, value); }
		}
		public Color BorderColor
		{
			get { return (Color)GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}
		public Color SelectedBorderColor
		{
			get { return (Color)GetValue(SelectedBorderColorProperty); }
			set { SetValue(SelectedBorderColorProperty, value); }
		}
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public bool AutoSwitchOnClick
        {
            get { return (bool)GetValue(AutoSwitchOnClickProperty); }
            set { SetValue(AutoSwitchOnClickProperty, value); }
        }

        public ICommand TouchUpCommand
        {
            get { return (ICommand)GetValue(TouchUpCommandProperty); }
            set { SetValue(TouchUpCommandProperty, value); }
        }

        public object TouchUpCommandParameter
        {
            get { return GetValue(TouchUpCommandParameterProperty); }
            set { SetValue(TouchUpCommandParameterProperty, value); }
        }
		/// <summary>
		/// This runs for every property change, but only an IsSelected change repaints, and it
		/// always reapplies all three colors at once.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if(propertyName == nameof(IsSelected))
            {
                if(IsSelected)
                {
                    SetSelectedState();
                }
                else
                {
                    SetUnSelectedState();
                }
            }
        }
        /// <summary>
        /// When the view is selected and the base name is not null, the state is appended. For
        /// example, "Valider" becomes "Valider, sélectionné". A null name stays null.
        /// </summary>
        public override string FullAccessibilityName
        {
            get
            {
                var name = base.FullAccessibilityName;
                if(name != null && IsSelected)
                {
                    name += ", sélectionné";
                }
                return name;
            }
        }
        private ICommand CreateInnerTouchUpCommand()
        {
            // The consumer command runs only if it exists and CanExecute allows it, but the toggle
            // happens either way. For example, with IsSelected false and AutoSwitchOnClick true,
            // one click sets true, which reaches SetSelectedState.
            return new Command(obj =>
            {
                if(TouchUpCommand != null && TouchUpCommand.CanExecute(TouchUpCommandParameter))
                {
                    TouchUpCommand.Execute(TouchUpCommandParameter);
                }
                if (AutoSwitchOnClick)
                {
                    IsSelected = !IsSelected;
                }
            });
        }

        /// <summary>
        /// If SelectedColor is Default and BackgroundColor is Red, the base background stays Red.
        /// If SelectedColor is Blue, it becomes Blue. Pressed and border colors follow the same
        /// rule.
        /// </summary>
        private void SetSelectedState()
        {
            base.BackgroundColor = GetColor(SelectedColor, BackgroundColor);
            base.PressedColor = GetColor(SelectedPressedColor, PressedColor);
            base.BorderColor = GetColor(SelectedBorderColor, BorderColor);
        }

        /// <summary>
        /// Restores the stored unselected colors, replacing whatever selected colors were shown.
        /// </summary>
        private void SetUnSelectedState()
        {
            base.BackgroundColor = BackgroundColor;
            base.PressedColor = PressedColor;
            base.BorderColor = BorderColor;
        }

        /// <summary>
        /// While the view is selected with a real SelectedColor, the new value is only stored and
        /// appears after deselection. Otherwise it is shown at once.
        /// </summary>
        private void OnBackgroundColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || SelectedColor == Color.Default)
            {
                base.BackgroundColor = newValue;
            }
        }

        /// <summary>
        /// The same deferral applies as for the background: a real SelectedPressedColor takes
        /// precedence while the view is selected.
        /// </summary>
        private void OnPressedColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || SelectedPressedColor == Color.Default)
            {
                base.PressedColor = newValue;
            }
        }

        /// <summary>
        /// A change only matters while the view is selected. Setting Color.Default here shows
        /// BackgroundColor instead.
        /// </summary>
        private void OnSelectedColorPropertyChanged(Color newValue)
        {
            if (IsSelected)
            {
                base.BackgroundColor = GetColor(newValue, BackgroundColor);
            }
        }
        private void OnSelectedPressedColorPropertyChanged(Color newValue)
        {
            if (IsSelected)
            {
                base.PressedColor = GetColor(newValue, PressedColor);
            }
        }

        /// <summary>
        /// The new border is shown right away unless the view is selected and a real
        /// SelectedBorderColor is set.
        /// </summary>
        private void OnBorderColorPropertyChanged(Color newValue)
        {
            if (!IsSelected || SelectedBorderColor == Color.Default)
            {
                base.BorderColor = newValue;
            }
        }

        /// <summary>
        /// While the view is not selected, the new value is just stored until SetSelectedState
        /// reads it.
        /// </summary>
        private void OnSelectedBorderColorPropertyChanged(Color newValue)
        {
            if (IsSelected)
            {
                base.BorderColor = GetColor(newValue, BorderColor);
            }
        }
        /// <summary>
        /// Color.Default works as the marker for "not set" in all three selected-color pairs.
        /// </summary>
        private Color GetColor(Color color, Color fallbackColor)
        {
            return color != Color.Default ? color : fallbackColor;
        }
    }
}
