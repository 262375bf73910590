/*
 * Checks when the rating prompt is due, using three triggers registered on a RatingService. The
 * "on_start" trigger allows display once its count reaches 3. The "on_shown" trigger allows
 * display only while its count is below 3, and "on_rated" only while its count is below 1.
 * In-memory fakes take the place of persistence, the message, the popup display and the rate and
 * comment actions, and they record each call so the asserts can count them. xUnit builds a new
 * instance for every test, so each test starts with an empty repository and zero counts.
 */
using System;
using System.Collections.Generic;
using SeldeTo.Rating.Services;
using SeldeTo.Rating.Services.Exceptions;
using SeldeTo.Rating.Services.Message;
using SeldeTo.Rating.Services.Message.Popup;
using SeldeTo.Rating.Services.Message.Popup.Actions.Comment;
using SeldeTo.Rating.Services.Message.Popup.Actions.Rate;
using SeldeTo.Rating.Services.Message.Popup.Display;
using SeldeTo.Rating.Triggers;
using SeldeTo.Rating.Triggers.Repository;
using Xunit;

namespace prinevio.Tests.Rating
{
	/// <summary>
	/// When the rating prompt is due, with the triggers the app registers (RatingConfigurationService):
	/// three app starts reached, shown fewer than three times, never rated, commented or declined.
	/// </summary>
	public class RatingRulesTests
	{
		/// <summary>
		/// Keeps trigger states by key. Load returns 0 for a key never saved, so a new trigger
		/// starts at zero.
		/// </summary>
		class MemoryRepository : ITriggerRepository
		{
			public readonly Dictionary<string, int> Values = new Dictionary<string, int>();
			public void Save(string key, int triggerCurrentState) => Values[key] = triggerCurrentState;
			public int Load(string key) => Values.TryGetValue(key, out var value) ? value : 0;
		}

		/// <summary>
		/// Counts DisplayMessage calls. CanDisplayMessage is always true, so only the trigger rules
		/// decide whether the prompt shows.
		/// </summary>
		class CountingMessage : IRatingMessageService
		{
			public int Shown;
			public event Action OnMessageShown;
			public event Action OnRatingDone;
			public string ApplicationStoreUrl { set { } }
			public void DisplayMessage() => Shown++;
			public bool CanDisplayMessage() => true;
		}

		/// <summary>
		/// Holds the popup delegate it is given, so the test can press the popup's buttons.
		/// </summary>
		class Display : IRatingPopupDisplayService
		{
			public IRatingPopupDelegate Popup;
			public void Show(IRatingPopupDelegate builder) => Popup = builder;
		}

		/// <summary>
		/// Records the store address that was current when the action was invoked.
		/// </summary>
		class Rate : IRateAction
		{
			public string Opened;
			public string StoreUrl { get; set; }
			public void Invoke() => Opened = StoreUrl;
		}

		class Comment : ICommentAction
		{
			public int Composed;
			public void Invoke() => Composed++;
		}

		readonly MemoryRepository _repository = new MemoryRepository();
		readonly CountingMessage _message = new CountingMessage();
		readonly RatingService _service;
		readonly ITrigger _starts;
		readonly ITrigger _shown;
		readonly ITrigger _rated;

		public RatingRulesTests()
		{
			_service = new RatingService(_message, _repository);
			// All three triggers must be registered, or pulling them throws (see the
			// unregistered-trigger test).
			_starts = new TriggerBuilder().Key("on_start").Threshold(3).CanDisplayRatingWhenThresholdReached().Build().RegisterOn(_service);
			_shown = new TriggerBuilder().Key("on_shown").Threshold(3).CanDisplayRatingUntilThresholdReached().Build().RegisterOn(_service);
			_rated = new TriggerBuilder().Key("on_rated").Threshold(1).CanDisplayRatingUntilThresholdReached().Build().RegisterOn(_service);
		}

		[Fact]
		public void The_prompt_is_due_from_the_third_start_on()
		{
			// Counts 1 and 2 are below the threshold of 3, so nothing shows. Counts 3 and 4 each
			// show the prompt, for 2 displays in all.
			_service.NotifyTriggerPulled(_starts);
			_service.NotifyTriggerPulled(_starts);
			Assert.Equal(0, _message.Shown);

			_service.NotifyTriggerPulled(_starts);
			_service.NotifyTriggerPulled(_starts);
			Assert.Equal(2, _message.Shown);
		}

		[Fact]
		public void A_pull_that_must_not_display_still_counts()
		{
			// These three pulls raise the count to 3 without displaying. The fourth, ordinary pull
			// (count 4) shows the prompt once.
			_service.NotifyTriggerPulled(_starts, OnPull.DONT_DISPLAY_RATING);
			_service.NotifyTriggerPulled(_starts, OnPull.DONT_DISPLAY_RATING);
			_service.NotifyTriggerPulled(_starts, OnPull.DONT_DISPLAY_RATING);
			Assert.Equal(0, _message.Shown);

			_service.NotifyTriggerPulled(_starts);
			Assert.Equal(1, _message.Shown);
		}

		[Fact]
		public void The_prompt_is_no_longer_due_once_answered_or_shown_three_times()
		{
			// Setting the count directly puts it at the threshold, so the next start would be due.
			// One pull of "on_rated" reaches its threshold of 1, and that alone blocks the prompt.
			_starts.CurrentState = 3;
			_service.NotifyTriggerPulled(_rated, OnPull.DONT_DISPLAY_RATING);
			_service.NotifyTriggerPulled(_starts);
			Assert.Equal(0, _message.Shown);

			// After the reset, three pulls of "on_shown" reach its threshold of 3, which blocks
			// the prompt in the same way.
			_rated.Reset();
			for (var i = 0; i < 3; i++)
				_service.NotifyTriggerPulled(_shown, OnPull.DONT_DISPLAY_RATING);
			_service.NotifyTriggerPulled(_starts);
			Assert.Equal(0, _message.Shown);
		}

		[Fact]
		public void Counts_are_saved_and_resumed_by_a_trigger_registered_at_the_next_launch()
		{
			_service.NotifyTriggerPulled(_starts);
			_service.NotifyTriggerPulled(_starts);

			// A new service on the same repository stands for the next launch. Registering the
			// same key resumes the saved count of 2, so one pull makes it 3, saves it and shows
			// the prompt.
			var nextLaunch = new RatingService(_message, _repository);
			var starts = new TriggerBuilder().Key("on_start").Threshold(3).CanDisplayRatingWhenThresholdReached().Build().RegisterOn(nextLaunch);
			nextLaunch.NotifyTriggerPulled(starts);

			Assert.Equal(3, _repository.Values["on_start"]);
			Assert.Equal(1, _message.Shown);
		}

		[Fact]
		public void A_trigger_that_was_not_registered_is_refused()
		{
			// Built but never passed to RegisterOn.
			var other = new TriggerBuilder().Key("other").Threshold(1).CanDisplayRatingWhenThresholdReached().Build();

			Assert.Throws<UnregisteredTriggerException>(() => _service.NotifyTriggerPulled(other));
		}

		[Fact]
		public void The_popup_needs_a_store_address_and_reports_each_answer()
		{
			var display = new Display();
			var rate = new Rate();
			var comment = new Comment();
			var popup = new RatingPopupService(display, rate, comment);
			var answers = new List<string>();
			popup.OnPopupResponseYes += () => answers.Add("yes");
			popup.OnPopupResponseComment += () => answers.Add("comment");
			popup.OnPopupResponseNo += () => answers.Add("no");
			popup.OnPopupClosed += () => answers.Add("closed");
			popup.OnRatingDone += () => answers.Add("done");

			// Without a store address set, nothing reaches the display.
			popup.DisplayMessage();
			Assert.Null(display.Popup);

			popup.ApplicationStoreUrl = "market://details?id=app";
			popup.DisplayMessage();
			// Rating raises "yes" then "done" and opens the address. Sending an opinion raises
			// "comment" then "done" and composes once. "Not now" and closing raise only their own
			// event.
			display.Popup.DoRating();
			display.Popup.SendOpinion();
			display.Popup.NotNow();
			display.Popup.PopupClosed();

			Assert.Equal("market://details?id=app", rate.Opened);
			Assert.Equal(1, comment.Composed);
			Assert.Equal(new[] { "yes", "done", "comment", "done", "no", "closed" }, answers);
		}
	}
}
