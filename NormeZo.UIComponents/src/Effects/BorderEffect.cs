/*
 * Stores border settings as attached properties on any bindable object. Only HasBorder has a
 * change handler, and it adds or removes a private routing effect on a View. Width, radius and
 * color have no handlers here, so setting them alone attaches nothing. The private effect resolves
 * by name through the shared namespace prefix of AbstractRoutingEffect.
 */
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Effects
{
    /// <summary>
    /// An effect that draws border around a native control.
    /// </summary>
    public static class BorderEffect
    {
        /// <summary>
        /// The default is false, and the handler fires only when the value changes, so the effect
        /// appears only after HasBorder is set to true.
        /// </summary>
        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.CreateAttached("HasBorder", typeof(bool), typeof(BorderEffect), false,
                propertyChanged: HandleOnHasBorderChanged);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.CreateAttached("BorderWidth", typeof(double), typeof(BorderEffect), 0.0);

        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.CreateAttached("BorderRadius", typeof(double), typeof(BorderEffect), 0.0);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.CreateAttached("BorderColor", typeof(Color), typeof(BorderEffect), Color.Default);

        public static bool GetHasBorder(BindableObject bindable)
        {
            return (bool)bindable.GetValue(HasBorderProperty);
        }

        public static void SetHasBorder(BindableObject bindable, bool value)
        {
            bindable.SetValue(HasBorderProperty, value);
        }

        public static double GetBorderWidth(BindableObject bindable)
        {
            return (double)bindable.GetValue(BorderWidthProperty);
        }

        public static void SetBorderWidth(BindableObject bindable, double value)
        {
            bindable.SetValue(BorderWidthProperty, value);
        }

        public static double GetBorderRadius(BindableObject bindable)
        {
            return (double)bindable.GetValue(BorderRadiusProperty);
        }

        public static void SetBorderRadius(BindableObject bindable, double value)
        {
            bindable.SetValue(BorderRadiusProperty, value);
        }

        public static Color GetBorderColor(BindableObject bindable)
        {
            return (Color)bindable.GetValue(BorderColorProperty);
        }

        public static void SetBorderColor(BindableObject bindable, Color value)
        {
            bindable.SetValue(BorderColorProperty, value);
        }

        private static void HandleOnHasBorderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A bindable that is not a View still stores the value, but it is not given the
            // effect.
            if (bindable is View view)
            {
                AddOrRemoveEffect(view, (bool)newValue);
            }
        }

        private static void AddOrRemoveEffect(View view, bool hasBorder)
        {
            // The lookup is by type, so the effect is held at most once. The two branches make
            // both calls idempotent: true with the effect present, or false with none, changes
            // nothing.
            var borderEffect = view.Effects.FirstOrDefault(effect => effect is LayoutBorderEffect);
            if (hasBorder && borderEffect == null)
            {
                view.Effects.Add(new LayoutBorderEffect());
            }
            else if (!hasBorder && borderEffect != null)
            {
                view.Effects.Remove(borderEffect);
            }
        }

        /// <summary>
        /// Resolves to NormeZo.UIComponents.Effects.LayoutBorderEffect on each platform.
        /// </summary>
        private class LayoutBorderEffect : AbstractRoutingEffect
        {
            public LayoutBorderEffect()
                : base("LayoutBorderEffect")
            {
            }
        }
    }
}
