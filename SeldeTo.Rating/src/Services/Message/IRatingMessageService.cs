/*
 * Contract for the rating prompt: callers set the store URL, check availability, show the prompt,
 * and observe the shown and done events.
 */
using System;

namespace SeldeTo.Rating.Services.Message
{
    public interface IRatingMessageService
    {
        event Action OnMessageShown;

        event Action OnRatingDone;

        string ApplicationStoreUrl { set; }

        void DisplayMessage();

        bool CanDisplayMessage();
    }
}
