/*
 * iOS-specific attached property ShouldDelayContentTouches for the Forms ListView, defaulting to
 * true. Its change handler maps the value onto a routing effect resolved from the library's
 * effects namespace. False attaches the effect and true detaches it, so the effect is present only
 * while delays are turned off. Both paths check IElementController.EffectIsAttached first, so
 * repeated sets neither duplicate the effect nor fail.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace NormeZo.UIComponents.PlatformConfiguration.iOSSpecific
{
    public static class ListView
    {
        #region ShouldDelayContentTouches
        internal const string EffectId = "ListView";
        /// <summary>
        /// The full resolve name is the shared namespace prefix plus ListView. It is used both to
        /// test whether the effect is attached and to create it.
        /// </summary>
        private static readonly string EffectName = $"{Effects.AbstractRoutingEffect.EffectsNameSpace}.ListView";

        /// <summary>
        /// Bindable property for attached property <c>ShouldDelayContentTouches</c> for BindableObject (in this case ContentViews) this value is used to setup the native view property ShouldDelayContentTouches
        /// <see cref="Component"/>.
        /// </summary>
        public static readonly BindableProperty ShouldDelayContentTouchesProperty = BindableProperty.CreateAttached(
            "ShouldDelayContentTouches",
            typeof(bool),
            typeof(Xamarin.Forms.ListView),
            true,
            defaultValueCreator: null,
            validateValue: null,
            propertyChanged: OnShouldDelayContentTouchesChanged);

        public static bool GetShouldDelayContentTouches(BindableObject element)
        {
            return (bool)element.GetValue(ShouldDelayContentTouchesProperty);
        }

        public static void SetShouldDelayContentTouches(BindableObject element, bool value)
        {
            element.SetValue(ShouldDelayContentTouchesProperty, value);
        }

        public static bool ShouldDelayContentTouches(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.iOS, Xamarin.Forms.ListView> config)
        {
            return GetShouldDelayContentTouches(config.Element);
        }

        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.iOS, Xamarin.Forms.ListView> SetShouldDelayContentTouches(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.iOS, Xamarin.Forms.ListView> config, bool value)
        {
            SetShouldDelayContentTouches(config.Element, value);
            return config;
        }

        /// <summary>
        /// The default is true and the handler runs only on changes, so a ListView that is never
        /// set to false never receives the effect.
        /// </summary>
        private static void OnShouldDelayContentTouchesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var value = (bool)newValue;
            if (!value)
            {
                AttachEffect(bindable as Xamarin.Forms.ListView);
            }
            else
            {
                DetachEffect(bindable as Xamarin.Forms.ListView);
            }
        }

        private static void AttachEffect(Xamarin.Forms.ListView element)
        {
            // A null or non-ListView bindable gives a null controller, so nothing is attached.
            var controller = element as IElementController;

            if (controller != null && !controller.EffectIsAttached(EffectName))
            {
                element.Effects.Add(Effect.Resolve(EffectName));
            }
        }

        private static void DetachEffect(Xamarin.Forms.ListView element)
        {
            var controller = element as IElementController;

            if (controller != null && controller.EffectIsAttached(EffectName))
            {
                // Effects are matched by ResolveId, not by reference to a freshly resolved effect.
                // Only the first match is removed.
                IEnumerable<Effect> effectsToRemove = element.Effects.Where(e => e.ResolveId == Effect.Resolve(EffectName).ResolveId);
                var effect = effectsToRemove.FirstOrDefault();
                if (effect != null)
                {
                    element.Effects.Remove(effect);
                }
            }
        }
        #endregion
    }
}
