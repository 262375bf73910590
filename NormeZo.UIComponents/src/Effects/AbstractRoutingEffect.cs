using Xamarin.Forms;

namespace NormeZo.UIComponents.Effects
{
    /// <summary>
    /// Used to encapsulate the platform-specific Effect implementations.
    /// </summary>
    public abstract class AbstractRoutingEffect : RoutingEffect
    {
        /// <summary>
        /// Each platform-specific effect is stored in NormeZo.UIComponents.Effects namespace.
        /// </summary>
        public const string EffectsNameSpace = "NormeZo.UIComponents.Effects";

        /// <summary>
        /// Create the Effect using the constructor of RoutingEffect and providing the name of the effect
        /// </summary>
        /// <param name="effectId"></param>
        protected AbstractRoutingEffect(string effectId)
            : base($"{EffectsNameSpace}.{effectId}")
        {
        }
    }
}
