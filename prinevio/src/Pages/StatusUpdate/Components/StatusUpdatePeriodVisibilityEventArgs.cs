/*
 * Event data holding one visibility flag, fixed at construction, with value equality so two
 * instances carrying the same flag compare equal and hash alike.
 */
using System;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    public class StatusUpdatePeriodVisibilityEventArgs : EventArgs
    {
        public bool IsVisible
        {
            get;
            private set;
        }

        public StatusUpdatePeriodVisibilityEventArgs(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public override bool Equals(object obj)
        {
            // Any other type, or null, fails the cast and compares unequal.
            var other = obj as StatusUpdatePeriodVisibilityEventArgs;
            if (other == null)
            {
                return false;
            }

            return Equals(IsVisible, other.IsVisible);
        }

        public override int GetHashCode()
        {
            // A one-element tuple hashes the flag, so instances that are equal by flag also share
            // a hash code.
            return Tuple.Create(IsVisible).GetHashCode();
        }
    }
}
