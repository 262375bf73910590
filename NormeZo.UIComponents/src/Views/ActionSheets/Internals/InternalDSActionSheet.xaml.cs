/*
 * Implements a bottom action sheet popup whose outcome is delivered through a task. The header's
 * drag icon or a downward swipe on the header completes it with false, and Close lets callers
 * supply another result. Header pan gestures are handled only between Displayed and Dismissed,
 * which attach and detach the handler. The started, running and completed pan phases share three
 * fields: the translation at gesture start, the last nonzero offset and the dead-zone value. The
 * sheet follows the finger downward but is clamped at its starting translation; on release, a last
 * upward move animates it back and a downward one closes it.
 */
using NormeZo.UIComponents.Views.Popups;
using NormeZo.UIComponents.Views.ContentViews;
using System.Threading.Tasks;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;

namespace NormeZo.UIComponents.Views.ActionSheets.Internals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternalDSActionSheet : UIContentView, IPopup, IEquatable<IPopup>
    {
        /// <summary>
        /// Movement must exceed this magnitude, in pan offset units, before the sheet reacts.
        /// </summary>
        private const double MIN_PAN_EPSILON = 20;

        /// <summary>
        /// Last nonzero offset seen while panning; its sign decides what happens on release.
        /// </summary>
        private double _lastDeltaScrollY;
        private double _startActionSheetTranslationY;
        /// <summary>
        /// Latest offset recorded while inside the dead zone. Once its magnitude exceeds the
        /// epsilon, it stops being updated for the rest of the gesture.
        /// </summary>
        private double _totalMinPanGesture;

        /// <summary>
        /// Changes are pushed to the header's title, and the binding mode defaults to two-way.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title",
                                    typeof(string),
                                    typeof(InternalDSActionSheet),
                                    string.Empty,
                                    BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((InternalDSActionSheet)bindable).HeaderView.Title = (string)newValue);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty ContentPaddingProperty =
            BindableProperty.Create("ContentPadding",
                                    typeof(Thickness),
                                    typeof(InternalDSActionSheet),
                                    new Thickness(20, 0),
                                    BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((InternalDSActionSheet)bindable).ContentContainer.Padding = (Thickness)newValue);

        public Thickness ContentPadding
        {
            get => (Thickness)GetValue(ContentPaddingProperty);
            set => SetValue(ContentPaddingProperty, value);
        }

        public static readonly BindableProperty ShadowIsVisibleProperty =
            BindableProperty.Create("ShadowIsVisible",
                                    typeof(bool),
                                    typeof(InternalDSActionSheet),
                                    false,
                                    BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((InternalDSActionSheet)bindable).ChangeShadowVisibility((bool)newValue));

        public bool ShadowIsVisible
        {
            get => (bool)GetValue(ShadowIsVisibleProperty);
            set => SetValue(ShadowIsVisibleProperty, value);
        }

        /// <summary>
        /// Passes straight through to the content container, so no bindable property backs it.
        /// </summary>
        public View ActionSheetContent
        {
            get => ContentContainer.Content;
            set => ContentContainer.Content = value;
        }

        public InternalDSActionSheet()
        {
            InitializeComponent();
            // Created once per instance; both the result task and equality depend on it.
            TaskCompletionSource = new TaskCompletionSource<object>();
            CanBeDismissedWithAndroidBackButton = true;
            // Tapping the drag icon closes the sheet with the default false result.
            HeaderView.DragIconClickedCommand = new Command(() => Close());
        }

        public void Close(bool result = false)
        {
            // TrySetResult makes repeated closes harmless: only the first result reaches
            // ResultTask awaiters, and later calls are ignored.
            TaskCompletionSource.TrySetResult(result);
        }

        private void ChangeShadowVisibility(bool visibility)
        {
            ShadowView.ChangeVisibility(visibility, true);
        }

        void HandleOnPanUpdated(object sender, Xamarin.Forms.PanUpdatedEventArgs e)
		{
			switch (e.StatusType)
			{
				case GestureStatus.Started:
					OnPanStarted();
					break;
				case GestureStatus.Running:
					OnPanRunning(e.TotalY);
					break;
				case GestureStatus.Canceled:
				case GestureStatus.Completed:
					OnPanCompleted();
					break;
			}
		}

        private void OnPanStarted()
		{
            _totalMinPanGesture = 0;
            _lastDeltaScrollY = 0;
			_startActionSheetTranslationY = TranslationY;
        }

        private void OnPanRunning(double deltaY)
        {
            // TotalY is measured from the gesture start, so adding the start translation and
            // subtracting the current one gives the offset still to apply. Example: start 0,
            // TranslationY 30 and TotalY 50 give 20, which moves the sheet to 50.
            var currentDeltaY = deltaY + _startActionSheetTranslationY - TranslationY;
            var panDirection = GetPanDirection(currentDeltaY);

            // Zero offsets are not stored, so a final motionless update does not erase the
            // direction used on release.
            if(currentDeltaY != 0)
            {
                _lastDeltaScrollY = currentDeltaY;
            }

            // Dead zone: until the movement since the gesture began exceeds 20 in magnitude, it is
            // only recorded and the sheet does not move.
            if (Math.Abs(_totalMinPanGesture) <= MIN_PAN_EPSILON)
			{
                _totalMinPanGesture = currentDeltaY;
                return;
			}

			// None occurs only for a zero offset, where there is nothing to move.
			if (panDirection != DSActionSheetPanDirection.None)
			{
                TranslateActionSheet(currentDeltaY);
			}
        }

        private void OnPanCompleted()
		{
			var panDirection = GetPanDirection(_lastDeltaScrollY);

			// A gesture that never left the dead zone changes nothing on release.
			if (Math.Abs(_totalMinPanGesture) <= MIN_PAN_EPSILON)
				return;

			if (panDirection == DSActionSheetPanDirection.Up)
			{
				// Animates back to the start position over 250 ms; the returned task is not
				// awaited.
				this.TranslateTo(0, _startActionSheetTranslationY, 250);
				return;
			}
			
			if (panDirection == DSActionSheetPanDirection.Down)
			{
                // Only completes the result task with false; the sheet is not moved here.
                Close();
				return;
			}
		}

        /// <summary>
        /// Screen Y grows downward, so a positive offset means Down.
        /// </summary>
        DSActionSheetPanDirection GetPanDirection(double deltaY)
        {
            if (deltaY > 0)
                return DSActionSheetPanDirection.Down;

            if (deltaY < 0)
                return DSActionSheetPanDirection.Up;

            return DSActionSheetPanDirection.None;
        }

        void TranslateActionSheet(double deltaY)
        {
            var newTranslationY = TranslationY + (deltaY);

            // The sheet may not rise above where it started, so upward drags stop at the start
            // translation.
            if (newTranslationY <= _startActionSheetTranslationY)
            {
                TranslationY = _startActionSheetTranslationY;
                return;
            }

            TranslationY = newTranslationY;
        }

        public VisualElement View => this;

        public VisualElement AccessibleFocusView => HeaderView.AccessibleView;

        public Task<object> ResultTask => TaskCompletionSource.Task;

        protected TaskCompletionSource<object> TaskCompletionSource { get; }

        public bool CanBeDismissedWithAndroidBackButton { get; }

        public virtual void Dismissed()
        {
            // Detaches the pan handler, so gestures after dismissal no longer move or close the
            // sheet.
            HeaderView.PanUpdated -= HandleOnPanUpdated;
        }

        public virtual void Displayed()
        {
            // Pan handling starts only once the popup is displayed.
            HeaderView.PanUpdated += HandleOnPanUpdated;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            return (obj is IPopup other) && Equals(other);
        }

        public virtual bool Equals(IPopup other)
        {
            // Sheets are equal only when they share one completion source, which each constructor
            // call creates anew.
            return other is InternalDSActionSheet popup && TaskCompletionSource == popup.TaskCompletionSource;
        }
    }
}
