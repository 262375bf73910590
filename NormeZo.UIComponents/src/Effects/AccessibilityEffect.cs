/*
 * Exposes two attached properties, Traits and Description, whose change handlers follow the same
 * steps. They first make sure the view carries exactly one AccessibilityEffect, then recompute
 * from both current values whether the view belongs in the accessibility tree. The effect resolves
 * by name to a platform implementation through its base class.
 */
using System;
using System.Linq;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Effects
{
    /// <summary>
    /// Effect which transfer general accessibility properties on host platforms (iOS, Android etc...)
    /// </summary>
    public class AccessibilityEffect : AbstractRoutingEffect
    {
        private const string EffectName = "AccessibilityEffect";

        public AccessibilityEffect()
            : base(EffectName)
        {
        }

        /// <summary>
        /// The handler runs on every change of Traits, and recomputes from both properties, so
        /// setting either one alone is enough to place the view in the accessibility tree.
        /// </summary>
        public static readonly BindableProperty TraitsProperty = BindableProperty.CreateAttached(
            "Traits", typeof(AccessibleTrait), typeof(AccessibilityEffect),
            null, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
            {
                AttachEffectOnce(bindable as View);
                MakeAccessible(bindable as View);
            });

        public static AccessibleTrait GetTraits(BindableObject view)
        {
            return (AccessibleTrait)view.GetValue(TraitsProperty);
        }

        public static void SetTraits(BindableObject view, AccessibleTrait value)
        {
            view.SetValue(TraitsProperty, value);
        }

        public static readonly BindableProperty DescriptionProperty = BindableProperty.CreateAttached(
            "Description", typeof(String), typeof(AccessibilityEffect),
            null, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
            {
                AttachEffectOnce(bindable as View);
                MakeAccessible(bindable as View);
            });

        public static string GetDescription(BindableObject view)
        {
            return (string)view.GetValue(DescriptionProperty);
        }

        public static void SetDescription(BindableObject view, string value)
        {
            view.SetValue(DescriptionProperty, value);
        }

        private static void AttachEffectOnce(View targetView)
        {
            if (targetView == null)
                return;

            // The lookup is by type, so repeated changes to Traits or Description reuse the effect
            // already on the view instead of adding another one.
            var accessibilityEffect = targetView.Effects.FirstOrDefault(effect => effect is AccessibilityEffect);
            if (accessibilityEffect == null)
            {
                accessibilityEffect = new AccessibilityEffect();
                targetView.Effects.Add(accessibilityEffect);
            }
        }

        private static void MakeAccessible(View targetView)
        {
            var traits = GetTraits(targetView);
            var description = GetDescription(targetView);
            // Only null counts as a missing description. For example, Traits None with a null
            // description gives false, and the view is taken out of the accessibility tree.
            var inAccessibleTree = traits != AccessibleTrait.None || description != null;
            AutomationProperties.SetIsInAccessibleTree(targetView, inAccessibleTree);
        }
    }
}
