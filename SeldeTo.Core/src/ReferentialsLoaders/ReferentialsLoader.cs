using System;
using System.Threading.Tasks;
using SeldeTo.Core.ActionsManager;

namespace SeldeTo.Core.ReferentialsLoaders {
		/// <seealso cref="IReferentialsLoader{T}"/>
		public class ReferentialsLoader<T> : IReferentialsLoader<T> where T : IReferential {
				/// <summary>
				/// Shows the retry prompt when a load attempt comes back not loaded.
				/// </summary>
				private readonly IReferentialsDisplayPopup _referentialDisplayPopup;

				private readonly IModalActionsManager _modalActionsManager;

				private readonly LoadReferentials<T> _loadReferentials;

				private readonly LoadReferentialsRetryPopupConfig _retryPopupConfig;

				private readonly LoadReferentialsLoadingPopupConfig _loadingPopupConfig;

				/// <summary>
				/// Completed once per loader: true after a successful load, false when the user
				/// stops retrying. Later calls read this state instead of loading again.
				/// </summary>
				private readonly TaskCompletionSource<bool> _tcs;

				private T _result;

				/// <summary>
				/// Initializes a new instance of the <see cref="ReferentialsLoader{T}"/> class.
				/// </summary>
				public ReferentialsLoader(IReferentialsDisplayPopup referentialDisplayPopup, IModalActionsManager modalActionsManager, LoadReferentials<T> loadReferentials, LoadReferentialsRetryPopupConfig retryPopupConfig, LoadReferentialsLoadingPopupConfig loadingPopupConfig) {
						_referentialDisplayPopup = referentialDisplayPopup;
						_modalActionsManager = modalActionsManager;
						_loadReferentials = loadReferentials;
						_retryPopupConfig = retryPopupConfig;
						_loadingPopupConfig = loadingPopupConfig;
						_tcs = new TaskCompletionSource<bool>();
				}

				/// <inheritdoc />
				public async Task<T> LoadReferentials() {
						// A finished loader never reloads, even after a failed run; it returns the
						// stored result, which stays at its default value if no load succeeded.
						if (IsLoadingFinished()) {
								return _result;
						}

						// Loads at least once, then repeats only while the retry prompt returns
						// true.
						do {
								var result = await _loadReferentials();
								if (result.IsLoaded()) {
										// Stored before the task completes, so code resuming on
										// the task already sees the loaded result.
										_result = result;
										_tcs.TrySetResult(true);
										return _result;
								}
						} while (await _referentialDisplayPopup.ShowRetryMessage(_retryPopupConfig.Title, _retryPopupConfig.Message));

						// Unblocks WaitForLoading callers with false when the user declines to
						// retry.
						_tcs.TrySetResult(false);
						return _result;
				}

				/// <inheritdoc />
				public async Task<bool> WaitForLoading() {
						if (IsLoadingFinished()) {
								// Answers from the stored result so no loading popup is shown once
								// loading is over.
								return _result != null && _result.IsLoaded();
						}

						// Shows the loading popup until LoadReferentials completes the shared
						// task, whatever the outcome.
						return await _modalActionsManager.ExecuteModalAction(() => _tcs.Task, _loadingPopupConfig.Title);
				}

				/// <summary>
				/// Methode vérifiant si la tache est arrivé à son terme.
				/// </summary>
				/// <returns>true si la tache est arrivé à son terme</returns>
				private bool IsLoadingFinished() {
						return _tcs.Task.IsCompleted || _tcs.Task.IsCanceled;
				}
		}
}
