/*
 * Header of an action sheet that shows an optional title above a drag icon and relays pan
 * callbacks received through IDSActionSheetContentPanGestureDelegate as Xamarin.Forms PanUpdated
 * events. Both bindable properties push their values into named XAML elements: Title drives the
 * TitleView label, and DragIconClickedCommand is installed on the drag icon's tap recognizer.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.Views.ActionSheets.Internals
{
    public partial class DSActionSheetHeader : UIContentView, IDSActionSheetContentPanGestureDelegate
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(DSActionSheetHeader), String.Empty, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var view = (DSActionSheetHeader)bindable;
            // Runs on each Title change; the String.Empty default alone does not trigger it.
            view.UpdateTitle();
        });

        public static readonly BindableProperty DragIconClickedCommandProperty = BindableProperty.Create(nameof(DragIconClickedCommand), typeof(ICommand), typeof(DSActionSheetHeader), propertyChanged: (bindable, oldValue, newValue) => {

            var view = (DSActionSheetHeader)bindable;
            // The recognizer holds the command itself, so assigning null leaves the tap with no
            // command.
            view.DragIconTapGestureRecognizer.Command = (ICommand) newValue;
        });

        public VisualElement AccessibleView => TitleView;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ICommand DragIconClickedCommand
        {
            get => (ICommand)GetValue(DragIconClickedCommandProperty);
            set => SetValue(DragIconClickedCommandProperty, value);
        }

        #region IDSActionSheetContentPanGestureDelegate Implementation

        #pragma warning disable CS0067
        public event EventHandler<PanUpdatedEventArgs> PanUpdated;
        #pragma warning restore

        void IDSActionSheetContentPanGestureDelegate.PanGestureStarted()
        {
            // Each delegate callback maps to one GestureStatus; the gesture id is always -1, and
            // only Running carries the panX/panY values.
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Started, -1));
        }

        void IDSActionSheetContentPanGestureDelegate.PanGestureUpdated(float panX, float panY)
        {
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Running, -1, panX, panY));
        }

        void IDSActionSheetContentPanGestureDelegate.PanGestureCompleted()
        {
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Completed, -1));
        }

        void IDSActionSheetContentPanGestureDelegate.PanGestureCanceled()
        {
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Canceled, -1));
        }

        #endregion

        internal DSActionSheetHeader()
        {
            // Only code in this assembly can create a header; InitializeComponent must run first
            // because it builds TitleView, which the property callbacks write to.
            InitializeComponent();
        }

        void UpdateTitle()
        {
            TitleView.Text = Title;
            // Null and empty titles hide the label, so Title = "" hides it while any non-empty
            // text shows it.
            TitleView.IsVisible = !String.IsNullOrEmpty(Title);
        }
    }
}
