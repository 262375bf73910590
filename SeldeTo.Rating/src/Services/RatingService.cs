/*
 * Keeps the registered rating triggers and persists each trigger's state through the repository
 * whenever it changes. It asks the message service to show the rating only when every registered
 * trigger allows it. Registration restores a trigger's saved state by Key. Unregister, reset and
 * pull reject any trigger not in the list with UnregisteredTriggerException.
 */
using System;
using System.Collections.Generic;
using SeldeTo.Rating.Services.Exceptions;
using SeldeTo.Rating.Services.Message;
using SeldeTo.Rating.Triggers;
using SeldeTo.Rating.Triggers.Repository;
using Serilog;

namespace SeldeTo.Rating.Services
{
    public class RatingService : IRatingService
    {
        readonly ILogger Logger = Log.ForContext<RatingService>();
        private readonly ITriggerRepository _triggerRepository;
        private readonly IRatingMessageService _ratingMessageService;
        /// <summary>
        /// After RegisterTrigger this holds at most one trigger per Key; a later registration with
        /// the same Key replaces the earlier one.
        /// </summary>
        private readonly List<ITrigger> _triggers;

        public RatingService(IRatingMessageService ratingMessageService, ITriggerRepository triggerRepository)
        {
            _ratingMessageService = ratingMessageService;
            _triggerRepository = triggerRepository;
            _triggers = new List<ITrigger>();
        }

        public void RegisterTrigger(ITrigger trigger)
        {
            // The saved state is applied before the change handler is attached, so this service
            // does not write that assignment back.
            trigger.CurrentState = _triggerRepository.Load(trigger.Key);

            ITrigger registeredTriggerWithSameKey = _triggers.Find(t => t.Key.Equals(trigger.Key));
            
            if (registeredTriggerWithSameKey != null)
            {
                _triggers.Remove(registeredTriggerWithSameKey);
            }

            _triggers.Add(trigger);
            trigger.OnCurrentStateChanged += () => HandleOnTriggerCurrentStateChanged(trigger);
        }

        public void UnregisterTrigger(ITrigger trigger)
        {
            // Contains uses the trigger's own equality, not the Key lookup that RegisterTrigger
            // uses.
            if (!_triggers.Contains(trigger))
                throw new UnregisteredTriggerException(trigger);

            _triggers.Remove(trigger);
        }

        public void ResetTrigger(ITrigger trigger)
        {
            if (!_triggers.Contains(trigger))
                throw new UnregisteredTriggerException(trigger);

            trigger.Reset();
        }

        public void NotifyTriggerPulled(ITrigger trigger, OnPull displayBehavior = OnPull.DISPLAY_RATING)
        {
            Logger.Information("RatingService->NotifyTriggerPulled : trigger={0} displayBehavior={1}", trigger, displayBehavior);

            if (!_triggers.Contains(trigger))
                throw new UnregisteredTriggerException(trigger);

            trigger.OnTriggerPulled();

            // The pull is recorded first. With DONT_DISPLAY_RATING, ShouldDisplayRating is never
            // evaluated.
            if (displayBehavior == OnPull.DISPLAY_RATING && ShouldDisplayRating())
            {
                DisplayRating();
            }
        }

        public void ResetAllTriggers()
        {
            foreach (var trigger in _triggers)
            {
                trigger.Reset();
            }
        }

        /// <summary>
        /// Every trigger must agree: with three triggers and one returning false the result is
        /// false, and an empty list yields true.
        /// </summary>
        private bool ShouldDisplayRating()
        {
            Logger.Information("RatingService->ShouldDisplayRating");

            foreach (var trigger in _triggers)
            {
                if (!trigger.CanDisplayRating()) return false;
            }

            return true;
        }

        private void DisplayRating()
        {
            Logger.Information("RatingService->DisplayRating");

            _ratingMessageService.DisplayMessage();
        }

        private void HandleOnTriggerCurrentStateChanged(ITrigger trigger)
        {
            _triggerRepository.Save(trigger.Key, trigger.CurrentState);
        }
    }
}
