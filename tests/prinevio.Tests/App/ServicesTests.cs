/*
 * Each test builds its fakes by hand so it decides when every await finishes: flow steps held open
 * by TaskCompletionSources, a local authentication challenge that stays pending until completed,
 * and a confirmation JSON with nulls in it. The asserts then read the state the real service is
 * left in.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NormeZo.Application.LifeCycle;
using NormeZo.Forms.Extras.Navigations;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.Manager.Flow;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using Xunit;

namespace prinevio.Tests.App
{
	/// <summary>
	/// The app's services on their own: the flow of steps, the local authentication filter and the
	/// declaration confirmation as the server sends it.
	/// </summary>
	public class ServicesTests
	{
		/// <summary>
		/// A flow step whose OnEnter waits for Entered and whose Next waits for Answered, then
		/// returns NextType; the test completes these sources to let the flow go on. Exits counts
		/// the OnExit calls.
		/// </summary>
		class Step : IFlowState<FlowStateData>
		{
			public Type NextType;
			public int Exits;
			public TaskCompletionSource<bool> Entered = new TaskCompletionSource<bool>();
			public TaskCompletionSource<bool> Answered = new TaskCompletionSource<bool>();
			public async Task<Type> Next() { await Answered.Task; return NextType; }
			public Type PreviousStateType { get; set; }
			/// <summary>
			/// Gives the runtime type, so the concrete subclass (First, Second) is handed on as the
			/// next step's previous state.
			/// </summary>
			public Type PreviousStateTypeForNextState => GetType();
			public Task End() => Task.CompletedTask;
			public async Task<bool> OnEnter() { await Entered.Task; return true; }
			public Task OnExit() { Exits++; return Task.CompletedTask; }
			public Task OnBack() => Task.CompletedTask;
		}
		/// <summary>
		/// Three distinct subclasses, because steps are registered and started by type.
		/// </summary>
		class First : Step { }
		class Second : Step { }
		class Third : Step { }

		[Fact]
		public async Task NextWaitsForTheStepBeingEnteredAndTwoQuickNextsMoveTwoSteps()
		{
			var first = new First { NextType = typeof(Second) };
			var second = new Second { NextType = typeof(Third) };
			var third = new Third();
			// Second and third pass at once, so only first's sources, and later a fresh
			// second.Answered, hold the flow back.
			second.Entered.SetResult(true);
			second.Answered.SetResult(true);
			third.Entered.SetResult(true);
			third.Answered.SetResult(true);
			var flow = new FlowStateManager<FlowStateData, INavigationService>(null);
			flow.Register(first);
			flow.Register(second);
			flow.Register(third);

			// A next while the first step is still being entered goes on from that step.
			var start = flow.Start(typeof(First));
			// Asked before first.Entered completes; the test expects it to wait for the step to be
			// entered and then move from First to Second.
			var next = flow.GoToNext();
			first.Entered.SetResult(true);
			first.Answered.SetResult(true);
			await Task.WhenAll(start, next);
			Assert.IsType<Second>(flow.Current);

			// A double tap on next: the second goes on from where the first left.
			second.Answered = new TaskCompletionSource<bool>();
			// Both taps start while a fresh, pending second.Answered holds Second. The test
			// expects the flow to end on Third, with Second exited once and not twice. Third has
			// no NextType set.
			var tap1 = flow.GoToNext();
			var tap2 = flow.GoToNext();
			second.Answered.SetResult(true);
			await Task.WhenAll(tap1, tap2);
			Assert.IsType<Third>(flow.Current);
			Assert.Equal(1, second.Exits);
		}

		/// <summary>
		/// A challenge that stays unanswered until the test sets Result. LoginWillBeRenew drops its
		/// subscribers.
		/// </summary>
		class PendingChallenge : IAuthFilterService
		{
			public readonly TaskCompletionSource<bool> Result = new TaskCompletionSource<bool>();
			public event EventHandler LoginWillBeRenew { add { } remove { } }
			public Task<bool> Filter(ChallengeStartingDelegate onChallengeStart, ChallengeFinishedDelegate onChallengeResult, bool disconnectOnCancel) => Result.Task;
		}

		/// <summary>
		/// Throws away every tracking call.
		/// </summary>
		class NoTracker : ILocalAuthTracker
		{
			public void LocalAuthChallengeSent(LocalAuthMode authMode) { }
			public void LocalAuthChallengePostponed() { }
			public void LocalAuthChallengeEnded(LocalAuthenticationResultStatus result) { }
		}

		[Fact]
		public async Task ARequestDuringAPendingChallengeWaitsForIt()
		{
			var challenge = new PendingChallenge();
			var filter = new LifecycleLocalAuthFilterService(challenge, new XFApplicationLifeCycleService(), new NoTracker()) { IsEnabled = true };
			// Enabled, and authentication is marked as needed, so the first Filter starts a
			// challenge.
			filter.SetNeedAuthenticate(true);

			var asked = filter.Filter(true);
			// Asked while the first challenge is pending. It must not finish before that challenge
			// does, and it gets the same false answer.
			var meanwhile = filter.Filter(true);
			Assert.False(meanwhile.IsCompleted);
			challenge.Result.SetResult(false);
			Assert.False(await meanwhile);
			Assert.False(await asked);
		}

		[Fact]
		public void ConfirmationWithANullProofListAndANullProofReadsWhole()
		{
			// codeJustif2 holds a null entry. The asserts expect it to be dropped, and each
			// remaining code to keep its part before the first underscore: "BS_C1_S1" gives "BS",
			// "AT_C1_S2" gives "AT".
			var confirmation = JsonConvert.DeserializeObject<StatusUpdateConfirmationDto>(
				"{\"codeJustif1\":null,\"justif2\":[\"Bulletin de salaire\"],\"codeJustif2\":[\"BS_C1_S1\",null,\"AT_C1_S2\"],\"infoJustif\":\"Avant le 15.\"}");

			Assert.Null(confirmation.JustificatoryCodes1);
			Assert.Equal(new[] { "Bulletin de salaire" }, confirmation.JustificatorySupports2);
			Assert.Equal(new[] { "BS", "AT" }, confirmation.JustificatoryCodes2.Select(code => code.Code));
			Assert.Equal("Avant le 15.", confirmation.JustificatoryInfo);
		}
	}
}
