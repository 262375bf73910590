/*
 * Provides a popup view with a spinner and an optional caption, which a popup manager drives
 * through IPopup. Setting Title updates the caption label and hides the label when the title is
 * null or empty. The manager's Displayed and Dismissed callbacks start and stop the spinner.
 * Equality compares completion sources, so each instance equals only itself.
 */
using System;
using System.Threading.Tasks;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace NormeZo.Dialogs.Loading
{
    public partial class LoadingPopup : UIContentView, IPopup, IEquatable<IPopup>
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                nameof(Title),
                typeof(string),
                typeof(LoadingPopup),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var control = (LoadingPopup)bindable;
                    control.LoadingLabel.Text = (string)newValue;
                    // For example, Show("") leaves only the spinner visible.
                    control.LoadingLabel.IsVisible = !string.IsNullOrEmpty((string)newValue);
                });

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public LoadingPopup()
        {
            InitializeComponent();
        }

        public VisualElement View => this;
        public VisualElement AccessibleFocusView => LoadingLabel;

        public Task<object> ResultTask => TaskCompletionSource.Task;
        protected TaskCompletionSource<object> TaskCompletionSource { get; } = new TaskCompletionSource<object>();

        /// <summary>
        /// Never assigned, so it stays false.
        /// </summary>
        public bool CanBeDismissedWithAndroidBackButton { get; }

        public void Dismissed()
        {
            LoadingIndicator.IsRunning = false;
        }

        public void Displayed()
        {
            LoadingIndicator.IsRunning = true;
        }

        /// <summary>
        /// A constant hash stays consistent with Equals, at the cost of every popup sharing one
        /// bucket.
        /// </summary>
        public override int GetHashCode() => 0;

        public override bool Equals(object obj) => obj is IPopup c && Equals(c);

        /// <summary>
        /// Each instance creates its own completion source, so two distinct LoadingPopup objects
        /// are never equal.
        /// </summary>
        public virtual bool Equals(IPopup other)
            => other is LoadingPopup c && TaskCompletionSource == c.TaskCompletionSource;
    }
}
