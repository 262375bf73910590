/*
 * Declares the bindable state of a touch-sensitive content view: a command and a parameter for
 * each of the touch up, down and end phases, flags that enable touch on the view and on its
 * children, and a HitView flag. Apart from these property wrappers, its only behavior is the
 * explicit interface method. That method lets touch handling write HitView, whose
 * one-way-to-source binding then pushes the value out to the bound source.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.ContentViews
{
    public class TouchableContentView : UIContentView, IInternalTouchableContentView
    {
        #region Bindable Properties
        /// <summary>
        /// All three commands default to null and are bound one-way, so the view only reads them.
        /// </summary>
        public static readonly BindableProperty TouchUpCommandProperty = BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(TouchableContentView), null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty TouchUpCommandParameterProperty = BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(TouchableContentView), null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty TouchDownCommandProperty = BindableProperty.Create(nameof(TouchDownCommand), typeof(ICommand), typeof(TouchableContentView), null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty TouchDownCommandParameterProperty = BindableProperty.Create(nameof(TouchDownCommandParameter), typeof(object), typeof(TouchableContentView), null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty TouchEndCommandProperty = BindableProperty.Create(nameof(TouchEndCommand), typeof(ICommand), typeof(TouchableContentView), null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty TouchEndCommandParameterProperty = BindableProperty.Create(nameof(TouchEndCommandParameter), typeof(object), typeof(TouchableContentView), null, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Touch handling starts enabled on the view itself but disabled on its children.
        /// </summary>
        public static readonly BindableProperty IsTouchEnabledProperty = BindableProperty.Create(nameof(IsTouchEnabled), typeof(bool), typeof(TouchableContentView), true, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty IsTouchEnabledOnChildrenProperty = BindableProperty.Create(nameof(IsTouchEnabledOnChildren), typeof(bool), typeof(TouchableContentView), false, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// OneWayToSource means values written by the view flow to the binding source. The source
        /// never overwrites the view's flag.
        /// </summary>
        public static readonly BindableProperty HitViewProperty = BindableProperty.Create(nameof(HitView), typeof(bool), typeof(TouchableContentView), false, defaultBindingMode: BindingMode.OneWayToSource);
        #endregion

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

        public ICommand TouchDownCommand
        {
            get { return (ICommand)GetValue(TouchDownCommandProperty); }
            set { SetValue(TouchDownCommandProperty, value); }
        }

        public object TouchDownCommandParameter
        {
            get { return GetValue(TouchDownCommandParameterProperty); }
            set { SetValue(TouchDownCommandParameterProperty, value); }
        }

        public ICommand TouchEndCommand
        {
            get { return (ICommand)GetValue(TouchEndCommandProperty); }
            set { SetValue(TouchEndCommandProperty, value); }
        }

        public object TouchEndCommandParameter
        {
            get { return GetValue(TouchEndCommandParameterProperty); }
            set { SetValue(TouchEndCommandParameterProperty, value); }
        }

        public bool IsTouchEnabled
        {
            get { return (bool)GetValue(IsTouchEnabledProperty); }
            set { SetValue(IsTouchEnabledProperty, value); }
        }

        public bool IsTouchEnabledOnChildren
        {
            get { return (bool)GetValue(IsTouchEnabledOnChildrenProperty); }
            set { SetValue(IsTouchEnabledOnChildrenProperty, value); }
        }

        /// <summary>
        /// The public setter writes the flag directly and skips the equality check used by the
        /// interface method.
        /// </summary>
        public bool HitView
        {
            get { return (bool)GetValue(HitViewProperty); }
            set { SetValue(HitViewProperty, value); }
        }

        /// <summary>
        /// An explicit implementation is needed here because the method shares its name with the
        /// bool property. It writes only when the value differs, so an unchanged hit state causes
        /// no SetValue.
        /// </summary>
        void IInternalTouchableContentView.HitView(bool hitView)
        {
			if (hitView == HitView)
            {
                return;
            }
            HitView = hitView;
        }
    }
}
