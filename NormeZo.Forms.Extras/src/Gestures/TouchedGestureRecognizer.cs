/*
 * Turns touch events into three commands: TouchDownCommand when a press begins, TouchUpCommand
 * when it is released inside the view, and TouchEndCommand whenever a press finishes, by release
 * or cancel. _isPressed records whether a press is active, and HitView publishes whether the
 * finger is over the view while pressed. Each event first takes the sender's BindingContext so
 * command bindings resolve against the touched view, then claims the event through Handled so
 * other recognizers checking that flag skip it. Commands run only when set, allowed by CanExecute,
 * and touch is enabled.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Gestures
{
    public class TouchedGestureRecognizer : BindableObject, IXFEGestureRecognizer
    {
        public static readonly BindableProperty TouchUpCommandProperty =
            BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(TouchedGestureRecognizer), null);

        public ICommand TouchUpCommand
        {
            get { return (ICommand)GetValue(TouchUpCommandProperty); }
            set { SetValue(TouchUpCommandProperty, value); }
        }

        public static readonly BindableProperty TouchUpCommandParameterProperty =
            BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(TouchedGestureRecognizer), null);

        public object TouchUpCommandParameter
        {
            get { return GetValue(TouchUpCommandParameterProperty); }
            set { SetValue(TouchUpCommandParameterProperty, value); }
        }

        public static readonly BindableProperty TouchDownCommandProperty =
            BindableProperty.Create(nameof(TouchDownCommand), typeof(ICommand), typeof(TouchedGestureRecognizer), null);

        public ICommand TouchDownCommand
        {
            get { return (ICommand)GetValue(TouchDownCommandProperty); }
            set { SetValue(TouchDownCommandProperty, value); }
        }

        public static readonly BindableProperty TouchDownCommandParameterProperty =
            BindableProperty.Create(nameof(TouchDownCommandParameter), typeof(object), typeof(TouchedGestureRecognizer), null);

        public object TouchDownCommandParameter
        {
            get { return GetValue(TouchDownCommandParameterProperty); }
            set { SetValue(TouchDownCommandParameterProperty, value); }
        }

        public static readonly BindableProperty TouchEndCommandProperty =
            BindableProperty.Create(nameof(TouchEndCommand), typeof(ICommand), typeof(TouchedGestureRecognizer), null);

        public ICommand TouchEndCommand
        {
            get { return (ICommand)GetValue(TouchEndCommandProperty); }
            set { SetValue(TouchEndCommandProperty, value); }
        }

        public static readonly BindableProperty TouchEndCommandParameterProperty =
            BindableProperty.Create(nameof(TouchEndCommandParameter), typeof(object), typeof(TouchedGestureRecognizer), null);

        public object TouchEndCommandParameter
        {
            get { return GetValue(TouchEndCommandParameterProperty); }
            set { SetValue(TouchEndCommandParameterProperty, value); }
        }

        public static readonly BindableProperty IsTouchEnabledProperty =
            BindableProperty.Create(nameof(IsTouchEnabled), typeof(bool), typeof(TouchedGestureRecognizer), true);

        public bool IsTouchEnabled
        {
            get { return (bool)GetValue(IsTouchEnabledProperty); }
            set { SetValue(IsTouchEnabledProperty, value); }
        }

        /// <summary>
        /// OneWayToSource, so the value written here is pushed out to the bound source rather than
        /// read from it.
        /// </summary>
        public static readonly BindableProperty HitViewProperty =
            BindableProperty.Create(nameof(HitView), typeof(bool), typeof(TouchedGestureRecognizer), false, BindingMode.OneWayToSource);

        public bool HitView
        {
            get { return (bool)GetValue(HitViewProperty); }
            set { SetValue(HitViewProperty, value); }
        }

        /// <summary>
        /// True between an accepted Down and the matching Up or Cancel.
        /// </summary>
        bool _isPressed;

        public void HandleTouchEvent(object sender, TouchEventArgs args)
        {
            var view = sender as VisualElement;
            if (view == null) return;

            // Copied on every event, before the enabled check, so bindings on this recognizer
            // follow the view's current context.
            BindingContext = view.BindingContext;

            // A disabled recognizer leaves Handled untouched so other recognizers can still react.
            if (!IsTouchEnabled)
                return;
            if (args.Handled)
                return;

            // Handled is set for every action once past these checks, including actions that reach
            // the default branch.
            args.Handled = true;

            switch (args.Action)
            {
                case TouchAction.Down:
                    // ignore subsequent events until action up
                    if (!_isPressed)
                    {
                        _isPressed = true;
                        HitView = true;
                        ExecuteTouchCommand(TouchDownCommand, TouchDownCommandParameter);
                    }

                    break;
                case TouchAction.Up:
                    // An Up with no press active, for example after a Cancel, does nothing but
                    // still counts as handled.
                    if (_isPressed)
                    {
                        _isPressed = false;
                        HitView = false;

                        // Only execute the command if we are really over the touch view
                        if (IsInViewBounds(sender, args))
                            ExecuteTouchCommand(TouchUpCommand, TouchUpCommandParameter);

                        // TouchEndCommand runs on every release, inside the view or not.
                        ExecuteTouchCommand(TouchEndCommand, TouchEndCommandParameter);
                    }

                    break;
                case TouchAction.Move:
                    if (_isPressed)
                    {
                        // HitView drops to false when the finger slides off the view and back to
                        // true if it returns.
                        HitView = _isPressed && IsInViewBounds(sender, args);
                    }
                    break;
                case TouchAction.Cancel:
                    if (_isPressed)
                    {
                        _isPressed = false;
                        HitView = false;
                        // Don't execute Command here because we canceled the event
                        ExecuteTouchCommand(TouchEndCommand, TouchEndCommandParameter);
                    }

                    break;
                default:
                    return;
            }
        }

        void ExecuteTouchCommand(ICommand command, object commandParameter)
        {
            // Checked again here, so if one command disables touch, later commands in the same
            // release are skipped.
            if (!IsTouchEnabled) return;
            if (command == null || !command.CanExecute(commandParameter)) return;
            command.Execute(commandParameter);
        }

        /// <summary>
        /// Uses the first touch's position as view-local coordinates; the right and bottom edges
        /// are outside, so with Width 100, X 99.5 is inside and X 100 is not.
        /// </summary>
        bool IsInViewBounds(object sender, TouchEventArgs args)
        {
            var view = sender as VisualElement;
            return view != null
                && args.X >= 0 && args.X < view.Width
                && args.Y >= 0 && args.Y < view.Height;
        }
    }
}
