using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Onboarding;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Declaration of onboarding complete Message
    /// </summary>
    public class OnboardingDoneMessage : NotificationMessage
    {
        /// <summary>
        /// Category
        /// </summary>
        public readonly OnboardingCategory Category; 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="category">Category</param>
        public OnboardingDoneMessage(object sender, OnboardingCategory category) : base(sender, null)
        {
            // Carries which onboarding flow finished. The notification text is always null.
            Category = category;
        }
    }
}
