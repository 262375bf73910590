/*
 * Checks that ExclusiveRelayCommand runs one execution at a time. Each test keeps an execution
 * pending with a TaskCompletionSource, then completes or faults it and checks the execution count,
 * CanExecute and the CanExecuteChanged notifications.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Commands;
using Xunit;

namespace prinevio.Tests.Core
{
	public class ExclusiveRelayCommandTests
	{
		[Fact]
		public void ASecondExecutionWhileOneRunsIsIgnored()
		{
			var running = new TaskCompletionSource<bool>();
			var executions = 0;
			var command = new ExclusiveRelayCommand(() => { executions++; return running.Task; });

			command.Execute(null);
			// This call comes while the first task is still pending, so the test expects it to be
			// dropped and the counter to stay at 1.
			command.Execute(null);
			running.SetResult(true);

			Assert.Equal(1, executions);
		}

		[Fact]
		public void AFailedExecutionLeavesTheCommandExecutable()
		{
			var running = new TaskCompletionSource<bool>();
			var executions = 0;
			var command = new ExclusiveRelayCommand(() => { executions++; return running.Task; });

			command.Execute(null);
			// A faulted task has to end the run just as a completed one does, so the next Execute
			// runs again.
			running.SetException(new System.Net.Http.HttpRequestException("network down"));

			Assert.True(command.CanExecute(null));
			command.Execute(null);
			Assert.Equal(2, executions);
		}

		[Fact]
		public void CanExecuteIsFalseWhileRunningAndForCommandsOfTheSameDomain()
		{
			var running = new TaskCompletionSource<bool>();
			// Both commands get this same domain, so one command running also blocks its sibling.
			var domain = ExclusiveRelayCommandBase<GalaSoft.MvvmLight.Command.RelayCommand>.GetNewDomain;
			var command = new ExclusiveRelayCommand(() => running.Task, null, domain);
			var sibling = new ExclusiveRelayCommand<string>(s => { }, null, domain);
			var changes = 0;
			command.CanExecuteChanged += (s, e) => changes++;

			command.Execute(null);
			Assert.False(command.CanExecute(null));
			Assert.False(sibling.CanExecute("x"));

			running.SetResult(true);
			Assert.True(command.CanExecute(null));
			Assert.True(sibling.CanExecute("x"));
			// Two notifications are expected, one when the run starts and one when it ends.
			Assert.Equal(2, changes);
		}
	}
}
