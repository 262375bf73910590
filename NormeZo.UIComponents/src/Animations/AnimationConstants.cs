using Xamarin.Forms;

namespace NormeZo.UIComponents.Animations
{
    /// <summary>
    /// Animation related constants.
    /// </summary>
    public static class AnimationConstants
    {
        /// <summary>
        /// This value specifies how much time, in milliseconds,
        /// that should elapse between interpolator ticks.
        /// This is used to manage how frequently the framework
        /// performs calculations for an animation.
        /// </summary>
        public const uint DefaultRate = 16;

        /// <summary>
        /// This value specifies the length that animations should run on a device.
        /// </summary>
        public const uint DefaultLength = 250;

        /// <summary>
        /// Gets the default fade easing.
        /// </summary>
        public static readonly Easing DefaultFadeEasing = Easing.Linear;

        /// <summary>
        /// Gets the default translate easing.
        /// </summary>
        public static readonly Easing DefaultTranslateEasing = Easing.Linear;
    }
}
