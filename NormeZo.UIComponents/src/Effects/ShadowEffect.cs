/*
 * Attached properties let XAML switch a shadow routing effect on or off for each view, with
 * separate switches for phones and tablets. HasShadow is the master switch. HasShadowOnPhone and
 * HasShadowOnTablet both default to true and gate HasShadow on the running device idiom. Each of
 * the three change callbacks works out the combined flag and passes it to AddOrRemoveShadow, which
 * adds or removes a LayoutShadowEffect in the view's Effects collection. Color and Opacity have no
 * change callbacks, so setting them never adds or removes the effect.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Effects
{
    public static class ShadowEffect
    {
        /// <summary>
        /// Defaults to false, so a view has no shadow until this is set to true; as with any
        /// bindable property, the callback runs only when the value actually changes.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.CreateAttached(
                propertyName: "HasShadow",
                returnType: typeof(bool),
                declaringType: typeof(ShadowEffect),
                defaultValue: false,
                propertyChanged: OnHasShadowChanged);

        public static bool GetHasShadow(BindableObject view)
        {
            return (bool)view.GetValue(HasShadowProperty);
        }

        public static void SetHasShadow(BindableObject view, bool value)
        {
            view.SetValue(HasShadowProperty, value);
        }

        /// <summary>
        /// Defaults to true, so on a phone setting HasShadow alone is enough; on any other idiom a
        /// change to this property is ignored by its callback.
        /// </summary>
        public static readonly BindableProperty HasShadowOnPhoneProperty =
            BindableProperty.CreateAttached(
                propertyName: "HasShadowOnPhone",
                returnType: typeof(bool),
                declaringType: typeof(ShadowEffect),
                defaultValue: true,
                propertyChanged: OnHasShadowOnPhoneChanged);

        public static bool GetHasShadowOnPhone(BindableObject view)
        {
            return (bool)view.GetValue(HasShadowOnPhoneProperty);
        }

        public static void SetHasShadowOnPhone(BindableObject view, bool value)
        {
            view.SetValue(HasShadowOnPhoneProperty, value);
        }

        public static readonly BindableProperty HasShadowOnTabletProperty =
            BindableProperty.CreateAttached(
                propertyName: "HasShadowOnTablet",
                returnType: typeof(bool),
                declaringType: typeof(ShadowEffect),
                defaultValue: true,
                propertyChanged: OnHasShadowOnTabletChanged);

        public static bool GetHasShadowOnTablet(BindableObject view)
        {
            return (bool)view.GetValue(HasShadowOnTabletProperty);
        }

        public static void SetHasShadowOnTablet(BindableObject view, bool value)
        {
            view.SetValue(HasShadowOnTabletProperty, value);
        }

        /// <summary>
        /// There is no change callback, so updating the color alone leaves the view's Effects
        /// collection as it is.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached(
                propertyName: "Color",
                returnType: typeof(Color),
                declaringType: typeof(ShadowEffect),
                defaultValue: Color.Black);

        public static Color GetColor(BindableObject view)
        {
            return (Color)view.GetValue(ColorProperty);
        }

        public static void SetColor(BindableObject view, Color value)
        {
            view.SetValue(ColorProperty, value);
        }

        /// <summary>
        /// Defaults to 1.0 and, like Color, has no change callback.
        /// </summary>
        public static readonly BindableProperty OpacityProperty =
            BindableProperty.CreateAttached(
                propertyName: "Opacity",
                returnType: typeof(double),
                declaringType: typeof(ShadowEffect),
                defaultValue: 1.0);

        public static double GetOpacity(BindableObject view)
        {
            return (double)view.GetValue(OpacityProperty);
        }

        public static void SetOpacity(BindableObject view, double value)
        {
            view.SetValue(OpacityProperty, value);
        }

        static void OnHasShadowChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Bindables that are not a View are ignored here.
            var view = bindable as View;
            if (view == null)
                return;

            // Only the phone and tablet idioms can give true; on any other idiom the flag is
            // false, and an existing effect is removed. Example: on a tablet with
            // HasShadowOnTablet false, setting HasShadow to true still yields false.
            var hasShadowOnDevice =
                (Device.Idiom == TargetIdiom.Phone && GetHasShadowOnPhone(view)) ||
                (Device.Idiom == TargetIdiom.Tablet && GetHasShadowOnTablet(view));

            var hasShadow = (bool)newValue && hasShadowOnDevice;

            AddOrRemoveShadow(view, hasShadow);
        }

        static void OnHasShadowOnPhoneChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (Device.Idiom != TargetIdiom.Phone)
                return;

            // Combines the new per-idiom value with the view's current HasShadow. For example,
            // with HasShadow true, setting this to false on a phone removes the effect.
            var hasShadow =
                (bool)newValue &&
                GetHasShadow(bindable as View);

            AddOrRemoveShadow(bindable as View, hasShadow);
        }

        static void OnHasShadowOnTabletChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (Device.Idiom != TargetIdiom.Tablet)
                return;

            var hasShadow =
                (bool)newValue &&
                GetHasShadow(bindable as View);

            AddOrRemoveShadow(bindable as View, hasShadow);
        }

        /// <summary>
        /// A nested, and therefore private, routing effect built with the name LayoutShadowEffect;
        /// AddOrRemoveShadow finds it in the view's Effects by this type.
        /// </summary>
        sealed class LayoutShadowEffect : AbstractRoutingEffect
        {
            public LayoutShadowEffect() : base("LayoutShadowEffect") { }
        }

        static void AddOrRemoveShadow(View view, bool hasShadow)
        {
            // Looks up an existing instance by type, so this code never adds a second one.
            var shadow =
                view
                .Effects
                .FirstOrDefault(e => e is LayoutShadowEffect);

            // Adds an instance only when one is wanted and none exists; when hasShadow is false,
            // an existing instance is removed.
            if (hasShadow && shadow == null)
            {
                view.Effects.Add(new LayoutShadowEffect());
            }
            else if (shadow != null)
            {
                view.Effects.Remove(shadow);
            }
        }
    }
}
