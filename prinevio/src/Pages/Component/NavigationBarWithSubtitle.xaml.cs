/*
 * Custom navigation bar that shows a title, a date-derived subtitle, a back button and an optional
 * right button. Each bindable property has a change callback that pushes the new value into a
 * named child view from the XAML part of this class. The three right-button appearance properties
 * share UpdateRightButton, which re-applies all of them at once. Title and subtitle changes both
 * rebuild one combined accessibility name for their container, so a screen reader reads them
 * together.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component {
    public partial class NavigationBarWithSubtitle : StackLayout {
        /// <summary>
        /// The command is stored here and also handed to BackContentView on each change, so the
        /// back area runs whatever command was bound last.
        /// </summary>
        public static readonly BindableProperty BackCommandProperty = BindableProperty.Create("BackCommand",
            typeof(ICommand), typeof(NavigationBarWithSubtitle), null, BindingMode.OneWay,
            null, (bindable, oldValue, newValue) => { ((NavigationBarWithSubtitle) bindable).BackContentView.ClickedCommand = (ICommand) newValue; }
        );

        /// <summary>
        /// Visibility, icon style and accessibility name all re-run UpdateRightButton, so changing
        /// one also re-applies the current values of the other two.
        /// </summary>
        public static readonly BindableProperty RightButtonIsVisibleProperty = BindableProperty.Create("RightButtonIsVisible",
            typeof(bool),typeof(NavigationBarWithSubtitle), false, BindingMode.OneWay,
            null, (bindable, oldValue, newValue) => { ((NavigationBarWithSubtitle) bindable).UpdateRightButton(); }
        );

        public static readonly BindableProperty RightButtonIconStyleProperty = BindableProperty.Create("RightButtonIconStyle",
            typeof(Style), typeof(NavigationBarWithSubtitle), null, BindingMode.OneWay,
            null, (bindable, oldValue, newValue) => { ((NavigationBarWithSubtitle) bindable).UpdateRightButton(); }
        );

        public static readonly BindableProperty RightButtonAccessibilityNameProperty = BindableProperty.Create("RightButtonAccessibilityName",
            typeof(string), typeof(NavigationBarWithSubtitle), string.Empty, BindingMode.OneWay,
            null, (bindableObject, oldValue, newValue) => { ((NavigationBarWithSubtitle) bindableObject).UpdateRightButton(); }
        );

        /// <summary>
        /// Like BackCommand, this is only forwarded when it changes; the null default is never
        /// pushed to RightContentView.
        /// </summary>
        public static readonly BindableProperty RightButtonCommandProperty = BindableProperty.Create("RightButtonCommand",
            typeof(ICommand), typeof(NavigationBarWithSubtitle), null, BindingMode.OneWay,
            null, (bindable, oldValue, newValue) => { ((NavigationBarWithSubtitle) bindable).RightContentView.ClickedCommand = (ICommand) newValue; }
        );

        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title",
            typeof(string), typeof(NavigationBarWithSubtitle), string.Empty, BindingMode.OneWay,
            null, (bindable, oldValue, newValue) => {
                // The label text is set before UpdateTitleAccessibility runs, because that method
                // reads TitleLabel.Text rather than the new value.
                NavigationBarWithSubtitle navBar = (NavigationBarWithSubtitle) bindable;
                navBar.TitleLabel.Text = (string) newValue;
                navBar.UpdateTitleAccessibility();
            }
        );

        /// <summary>
        /// The date is the single argument to the resource format string. A value equal to the
        /// default DateTime raises no change, so SubTitleLabel keeps its XAML text until another
        /// date is bound.
        /// </summary>
        public static readonly BindableProperty ActualizationPeriodSubtitleProperty = BindableProperty.Create("ActualizationPeriodSubtitle",
            typeof(DateTime), typeof(NavigationBarWithSubtitle), default(DateTime), BindingMode.OneWay,
            null, (bindable, oldValue, newValue) => {
                NavigationBarWithSubtitle navBar = (NavigationBarWithSubtitle) bindable;
                navBar.SubTitleLabel.Text = string.Format(AppResources.DeclarationPeriodLabelMonthDisplayedInLetter, newValue);
                navBar.UpdateTitleAccessibility();
            }
        );

        public NavigationBarWithSubtitle() {
            InitializeComponent();
            // Change callbacks don't fire for default values, so this call applies the defaults:
            // the right button is hidden and left out of the accessible tree. It must follow
            // InitializeComponent, because the named child views exist only after that call.
            UpdateRightButton();
        }

        void UpdateRightButton() {
            RightContentView.IsVisible = RightButtonIsVisible;
            // Keeping the accessible-tree flag equal to visibility means a hidden button can't
            // still be reached by a screen reader.
            AutomationProperties.SetIsInAccessibleTree(RightContentView, RightButtonIsVisible);
            RightImage.Style = RightButtonIconStyle;
            RightContentView.AccessibilityName = RightButtonAccessibilityName;
        }

        void UpdateTitleAccessibility() {
            // Built from both labels' current texts, so whichever of title or subtitle changed,
            // the name always reflects both.
            string fullTitle = new[] { TitleLabel.Text, SubTitleLabel.Text }.Join();
            TitleAndSubtitleContainer.AccessibilityName = fullTitle;
        }

        public ICommand BackCommand {
            get { return (ICommand) GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }

        public bool RightButtonIsVisible {
            get { return (bool) GetValue(RightButtonIsVisibleProperty); }
            set { SetValue(RightButtonIsVisibleProperty, value); }
        }

        public Style RightButtonIconStyle {
            get { return (Style) GetValue(RightButtonIconStyleProperty); }
            set { SetValue(RightButtonIconStyleProperty, value); }
        }

        public ICommand RightButtonCommand {
            get { return (ICommand) GetValue(RightButtonCommandProperty); }
            set { SetValue(RightButtonCommandProperty, value); }
        }

        public string RightButtonAccessibilityName {
            get { return (string) GetValue(RightButtonAccessibilityNameProperty); }
            set { SetValue(RightButtonAccessibilityNameProperty, value); }
        }

        public string Title {
            get { return (string) GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public DateTime ActualizationPeriodSubtitle {
            get { return (DateTime) GetValue(ActualizationPeriodSubtitleProperty); }
            set { SetValue(ActualizationPeriodSubtitleProperty, value); }
        }

        /// <summary>
        /// Exposes the title label itself, not a wrapper, to callers that attach click behaviour to
        /// the bar.
        /// </summary>
        public View DecoratorClickableView {
            get { return TitleLabel; }
        }
    }
}
