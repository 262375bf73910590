/*
 * Tests how LifeCycleStateManager moves between registered states. States are registered by type
 * and entered with Start. Next asks the current state for the next type, then exits the current
 * state and enters that one. App start events come from the bare controller through the
 * time-filtered service to both the manager and the trigger. RecordingState logs every callback so
 * the tests can check which callbacks ran and in what order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Application.LifeCycle;
using SeldeTo.Core.Services.LifeCycleState;
using SeldeTo.Core.Services.LifeCycleState.Triggers;
using Xunit;

namespace prinevio.Tests.Core
{
	public class LifeCycleStateManagerTests
	{
		// Wired as ApplicationLifeCycleModule and AppServicesModule do: the manager and the
		// application trigger listen to the time-filtered life cycle, fed by the bare service.
		private readonly XFApplicationLifeCycleService _controller = new XFApplicationLifeCycleService();
		private readonly LifeCycleStateManager _manager;
		private readonly ApplicationLifeCycleStateTrigger _trigger;

		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own controller,
		/// filter, manager and trigger.
		/// </summary>
		public LifeCycleStateManagerTests()
		{
			var lifeCycle = new TimeFilteredApplicationLifeCycleService(_controller) { MinTimeToResume = 1000 * 60 };
			_manager = new LifeCycleStateManager(lifeCycle);
			_trigger = new ApplicationLifeCycleStateTrigger(_manager, lifeCycle);
		}

		[Fact]
		public async Task AppStartBeforeStartReachesTheStartStateOnceEntered()
		{
			var start = new StartState();
			_manager.Register(start);

			// The app start is sent before Start. The test expects the manager to hold it and hand
			// it over only after OnEnter, which gives the order enter, then appStart.
			_controller.NotifyAppStart();
			await _manager.Start(typeof(StartState));

			Assert.Same(start, _manager.CurrentState);
			Assert.Equal(new[] { "enter", "appStart" }, start.Calls);
		}

		[Fact]
		public async Task AppStartMovesToTheStateTheCurrentOneNames()
		{
			var start = new StartState { NextState = typeof(ConfigState) };
			var config = new ConfigState();
			_manager.Register(start);
			_manager.Register(config);
			await _manager.Start(typeof(StartState));
			// The trigger is initialised only in this test. Here an app start is expected to move
			// the manager to the state that StartState names.
			await _trigger.Init();

			_controller.NotifyAppStart();
			await Settled();

			Assert.Same(config, _manager.CurrentState);
			Assert.Contains("exit", start.Calls);
			Assert.Contains("enter", config.Calls);
		}

		[Fact]
		public async Task NoNextStateKeepsTheCurrentOneWithoutExit()
		{
			var start = new StartState();
			_manager.Register(start);
			await _manager.Start(typeof(StartState));

			// StartState's NextState is null here, so Next is expected to leave the current state
			// in place.
			await _manager.Next();

			Assert.Same(start, _manager.CurrentState);
			Assert.DoesNotContain("exit", start.Calls);
		}

		[Fact]
		public async Task AStateRefusingEntryHandsOverToItsNextWithTheIgnoredFlag()
		{
			var start = new StartState { NextState = typeof(ConfigState) };
			var config = new ConfigState { AcceptsEntry = false, NextState = typeof(HomeState) };
			var home = new HomeState();
			_manager.Register(start);
			_manager.Register(config);
			_manager.Register(home);
			await _manager.Start(typeof(StartState));

			// Next names ConfigState, and its OnEnter returns false. The manager is expected to
			// call ConfigState.Next with the ignored flag set to true and then enter HomeState.
			await _manager.Next();

			Assert.Same(home, _manager.CurrentState);
			Assert.True((bool)config.NextParameters[LifeCycleStateManager.PREVISOUS_STATE_IGNORED_KEY]);
		}

		[Fact]
		public async Task TwoOverlappingNextCallsLeaveTheCurrentStateOnce()
		{
			// Slow makes Next wait 50 ms, so the two Next calls overlap.
			var start = new StartState { NextState = typeof(ConfigState), Slow = true };
			var config = new ConfigState();
			_manager.Register(start);
			_manager.Register(config);
			await _manager.Start(typeof(StartState));

			// As the triggers do: two events, neither awaited before the other.
			await Task.WhenAll(_manager.Next(), _manager.Next());

			Assert.Same(config, _manager.CurrentState);
			// Assert.Single with a value counts the matching items, so the overlapping calls must
			// still produce exactly one exit and one enter.
			Assert.Single(start.Calls, "exit");
			Assert.Single(config.Calls, "enter");
		}

		[Fact]
		public async Task UnregisteredStateOrDoubleRegistrationIsRejected()
		{
			_manager.Register(new StartState());

			// A second instance of an already registered type throws.
			Assert.Throws<InvalidOperationException>(() => _manager.Register(new StartState()));
			// HomeState was never registered.
			await Assert.ThrowsAsync<InvalidOperationException>(() => _manager.Start(typeof(HomeState)));
		}

		// The trigger does not await the manager; its work finishes on the continuations.
		private static Task Settled() => Task.Delay(100);

		private class StartState : RecordingState { }

		private class ConfigState : RecordingState { }

		private class HomeState : RecordingState { }

		/// <summary>
		/// Logs each callback by name in Calls. AcceptsEntry, NextState and Slow set what OnEnter
		/// and Next give back.
		/// </summary>
		private abstract class RecordingState : ILifeCycleState
		{
			public List<string> Calls { get; } = new List<string>();
			public bool AcceptsEntry { get; set; } = true;
			public Type NextState { get; set; }
			public bool Slow { get; set; }
			public Dictionary<string, object> NextParameters { get; private set; }

			public Task<bool> OnEnter()
			{
				Calls.Add("enter");
				return Task.FromResult(AcceptsEntry);
			}

			public Task OnExit()
			{
				Calls.Add("exit");
				return Task.CompletedTask;
			}

			public Task OnAppStart(EventArgs evt)
			{
				Calls.Add("appStart");
				return Task.CompletedTask;
			}

			public Task OnAppResume(long sleepTime, EventArgs evt) => Task.CompletedTask;

			public Task OnAppSleep(long sleepTime) => Task.CompletedTask;

			/// <summary>
			/// Keeps the parameters the manager passes in, so the refusal test can read the ignored
			/// flag.
			/// </summary>
			public async Task<Type> Next(Dictionary<string, object> parameters = null)
			{
				NextParameters = parameters;
				if (Slow)
					await Task.Delay(50);
				return NextState;
			}
		}
	}
}
