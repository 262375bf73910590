/*
 * Checks two things: that the loading indicator counts requests and honours priority, and that the
 * dialog manager hides the indicator while a dialog is open and dismisses dialogs.
 * RecordingIndicator stands for the screen by keeping the last title shown. PendingDialogs keeps
 * dialogs open until the test closes them. OpenDialog records a dismissal without running its
 * close handler, so each test drives the manager's callbacks by hand.
 */
using System;
using System.Collections.Generic;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using Xunit;

namespace prinevio.Tests.Dialogs
{
	public class DialogsTests
	{
		[Fact]
		public void TheLoadingIndicatorStaysUntilEveryRequestIsHidden()
		{
			var indicator = new RecordingIndicator();
			var manager = new LoadingIndicatorManager(indicator);

			manager.RequestShowLoading("Loading");
			manager.RequestShowLoading("Loading");
			// One hide against two shows must leave the title up, so the manager is expected to
			// count requests rather than hide on the first.
			manager.RequestHideLoading();
			Assert.Equal("Loading", indicator.Shown);

			manager.RequestHideLoading();
			// The second hide brings the count to zero, which clears the title to null.
			Assert.Null(indicator.Shown);
		}

		[Fact]
		public void ALowerPriorityRequestKeepsTheTitleOnScreen()
		{
			var indicator = new RecordingIndicator();
			var manager = new LoadingIndicatorManager(indicator);

			manager.RequestShowLoading("Saving", LoadingPriority.HIGH);
			// This request has the default priority, and the assertion expects the HIGH title to
			// stay.
			manager.RequestShowLoading("Sync");

			Assert.Equal("Saving", indicator.Shown);
		}

		[Fact]
		public void ADialogHidesTheLoadingIndicatorUntilItCloses()
		{
			var indicator = new RecordingIndicator();
			var loading = new LoadingIndicatorManager(indicator);
			var dialogs = new PendingDialogs();
			var manager = new DialogManager(dialogs, loading);
			loading.RequestShowLoading("Loading");

			var closed = manager.ShowMessageAsync(new DialogConfig("Title", "Message").WithOkButton("Ok"));
			// Opening the dialog must hide the indicator, and the task stays pending until the
			// close handler runs.
			Assert.Null(indicator.Shown);
			Assert.False(closed.IsCompleted);

			dialogs.Close();
			Assert.True(closed.IsCompleted);
			// Closing ran the handler, which completed the task and brought the loading title
			// back.
			Assert.Equal("Loading", indicator.Shown);
		}

		[Fact]
		public void DismissClosesTheNewerDialogAfterAnOlderOneClosed()
		{
			var dialogs = new PendingDialogs();
			var manager = new DialogManager(dialogs, new LoadingIndicatorManager(new RecordingIndicator()));
			var older = (OpenDialog)manager.ShowMessage("Older");
			var newer = (OpenDialog)manager.ShowMessage("Newer");

			// This runs the older dialog's own handler, and the parameterless Dismiss is then
			// expected to reach the newer one.
			older.Close();
			manager.Dismiss();

			Assert.True(newer.Dismissed);
		}

		[Fact]
		public void DismissingAnOlderDialogLeavesTheNewerOneOpen()
		{
			var dialogs = new PendingDialogs();
			var manager = new DialogManager(dialogs, new LoadingIndicatorManager(new RecordingIndicator()));
			var older = (OpenDialog)manager.ShowMessage("Older");
			var newer = (OpenDialog)manager.ShowMessage("Newer");

			manager.Dismiss(older);

			Assert.True(older.Dismissed);
			Assert.False(newer.Dismissed);
		}

		[Fact]
		public void DismissingAnOkCancelDialogAnswersFalse()
		{
			var manager = new DialogManager(new PendingDialogs(), new LoadingIndicatorManager(new RecordingIndicator()));
			var answer = manager.ShowMessageAsync("Message", "Title", "Ok", "Cancel");

			manager.Dismiss();

			// The bounded wait keeps the test from hanging if dismissal never completes the
			// answer.
			Assert.True(answer.Wait(TimeSpan.FromSeconds(5)));
			Assert.False(answer.Result);
		}

		class RecordingIndicator : ILoadingIndicator
		{
			public string Shown { get; private set; }

			public void Show(string title) => Shown = title;

			public void Hide() => Shown = null;
		}

		/// <summary>
		/// Keeps each dialog open until the test closes or dismisses it (Close: the last one shown).
		/// </summary>
		class PendingDialogs : AbstractDialogService
		{
			/// <summary>
			/// Holds only the latest dialog's handler, because each ShowMessage overwrites it, so
			/// Close completes the newest dialog.
			/// </summary>
			Action _onClosed;

			public override IDialog ShowMessage(DialogConfig config, Action completeHandler = null)
			{
				_onClosed = completeHandler;
				return new OpenDialog(completeHandler);
			}

			public void Close() => _onClosed();
		}

		class OpenDialog : IDialog
		{
			readonly Action _onClosed;

			public OpenDialog(Action onClosed) => _onClosed = onClosed;

			public bool Dismissed { get; private set; }

			/// <summary>
			/// Only sets the flag. Unlike Close, it never runs the handler.
			/// </summary>
			public void Dismiss(bool animated = false) => Dismissed = true;

			public void Close() => _onClosed();
		}
	}
}
