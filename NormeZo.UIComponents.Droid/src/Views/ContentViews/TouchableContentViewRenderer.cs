/*
 * Maps raw touches on the native view to the element's pressed state and commands. A Touch handler
 * attached once to the ViewGroup tracks a pressed flag across Down, Move, Up and Cancel. That flag
 * drives HitView on the element and the TouchDown, TouchUp and TouchEnd commands.
 * DispatchTouchEvent blocks every touch when neither the view nor its children accept touches. A
 * nested accessibility delegate presents a touch-enabled element as a clickable button.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.Accessibility;
using Xamarin.Forms.Platform.Android;
using NormeZo.UIComponents.Views.ContentViews;

namespace NormeZo.UIComponents.Droid.Views.ContentViews
{
    public class TouchableContentViewRenderer : UIContentViewRenderer
    {
        private TouchableContentViewAccessibilityDelegate _touchableContentViewAccessibilityDelegate;
        private bool _isPressed;
        private bool _initialized;

        TouchableContentView FormElement
        {
            get { return Element as TouchableContentView; }
        }

        IInternalTouchableContentView PressedView
        {
            get { return Element as IInternalTouchableContentView; }
        }

        public TouchableContentViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<UIContentView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                return;
            }

            // The _initialized flag keeps the Touch handler from being attached twice when the
            // element is replaced; Dispose detaches it.
            if (!_initialized)
            {
                if (ViewGroup != null)
                {
                    _initialized = true;
                    ViewGroup.Touch += HandleTouchEvents;
                }

                UpdateAccessibilityRole();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == TouchableContentView.IsTouchEnabledProperty.PropertyName)
            {
                UpdateAccessibilityRole();
            }
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Returning false means neither this view nor its children see the event, and the
            // parent treats it as unhandled.
            if (FormElement != null && !FormElement.IsTouchEnabled && !FormElement.IsTouchEnabledOnChildren)
            {
                return false;
            }

            return base.DispatchTouchEvent(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ViewGroup != null)
            {
                ViewGroup.Touch -= HandleTouchEvents;
            }

            if (_touchableContentViewAccessibilityDelegate != null)
            {
                _touchableContentViewAccessibilityDelegate.Dispose();
                _touchableContentViewAccessibilityDelegate = null;
            }

            base.Dispose(disposing);
        }

        void HandleTouchEvents(object sender, TouchEventArgs evt)
        {
            var view = (View) sender;

            switch (evt.Event.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    // A second Down while already pressed, such as another finger, does not fire
                    // TouchDown again.
                    if (!_isPressed)
                    {
                        _isPressed = true;
                        UpdatePressed(true);
                        ExecuteTouchCommand(FormElement.TouchDownCommand, FormElement.TouchDownCommandParameter);
                    }

                    break;
                case MotionEventActions.Move:
                    // The pressed look follows the finger in and out of the bounds, but _isPressed
                    // stays true, so dragging back inside shows the view as pressed again.
                    UpdatePressed(_isPressed && IsInViewBounds(view, (int) evt.Event.RawX, (int) evt.Event.RawY));
                    break;
                case MotionEventActions.Cancel:
                    if (_isPressed)
                    {
                        _isPressed = false;
                        UpdatePressed(false);
                        ExecuteTouchCommand(FormElement.TouchEndCommand, FormElement.TouchEndCommandParameter);
                    }

                    break;
                case MotionEventActions.Up:
                    if (_isPressed)
                    {
                        // TouchUp fires only if the finger lifts inside the view, and it always
                        // runs before TouchEnd; TouchEnd fires on every release, wherever it
                        // happens.
                        if (FormElement.TouchUpCommand != null && IsInViewBounds(view, (int) evt.Event.RawX, (int) evt.Event.RawY))
                        {
                            ExecuteTouchCommand(FormElement.TouchUpCommand, FormElement.TouchUpCommandParameter);
                        }

                        if (FormElement != null)
                        {
                            _isPressed = false;
                            UpdatePressed(false);
                            ExecuteTouchCommand(FormElement.TouchEndCommand, FormElement.TouchEndCommandParameter);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Raw event coordinates are screen coordinates, so the drawing rect is shifted by the
        /// view's screen location. A 200x100 view at screen (50, 300) becomes (50, 300, 250, 400).
        /// Rect.Contains includes the left and top edges but not the right and bottom ones, so x =
        /// 250 falls outside.
        /// </summary>
        bool IsInViewBounds(View view, int x, int y)
        {
            var outputRect = new Rect();
            var location = new int[2];

            view.GetDrawingRect(outputRect);
            view.GetLocationOnScreen(location);
            outputRect.Offset(location[0], location[1]);

            return outputRect.Contains(x, y);
        }

        void UpdatePressed(bool pressed)
        {
            // Touches accepted only for the children leave the pressed look off.
            if (FormElement == null || !FormElement.IsTouchEnabled)
            {
                return;
            }

            PressedView.HitView(pressed);
        }

        void ExecuteTouchCommand(System.Windows.Input.ICommand command, object commandParameter)
        {
            if (FormElement == null || command == null)
            {
                return;
            }

            if (!FormElement.IsTouchEnabled)
            {
                return;
            }

            // Every command is gated on CanExecute, so a command that reports false is skipped
            // without an error.
            if (command.CanExecute(commandParameter))
            {
                command.Execute(commandParameter);
            }
        }

        void UpdateAccessibilityRole()
        {
            if (FormElement != null && FormElement.IsInAccessibleTree)
            {
                // A new delegate is created on each call while the element is in the accessible
                // tree; otherwise the view gets no delegate.
                _touchableContentViewAccessibilityDelegate = new TouchableContentViewAccessibilityDelegate(FormElement);
                ViewGroup.SetAccessibilityDelegate(_touchableContentViewAccessibilityDelegate);
            }
            else
            {
                ViewGroup.SetAccessibilityDelegate(null);
            }
        }
    }

    class TouchableContentViewAccessibilityDelegate : View.AccessibilityDelegate
    {
        TouchableContentView FormElement { get; }

        public TouchableContentViewAccessibilityDelegate(TouchableContentView formElement)
        {
            FormElement = formElement;
        }

        public override void OnInitializeAccessibilityNodeInfo(View host, AccessibilityNodeInfo info)
        {
            base.OnInitializeAccessibilityNodeInfo(host, info);

            // Checked each time node info is built, so turning IsTouchEnabled off stops the button
            // role without replacing the delegate.
            if (FormElement != null && FormElement.IsTouchEnabled)
            {
                // Set host as a button and as a clickable control
                info.Clickable = true;
                info.ClassName = "android.widget.Button";
            }
        }
    }
}
