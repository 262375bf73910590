/*
 * Shows and hides an AndHUD loading overlay with a black mask on whichever Android activity is
 * current at each call.
 */
using AndroidHUD;
using Plugin.CurrentActivity;

namespace NormeZo.Dialogs.Loading {
  public class LoadingIndicator : ILoadingIndicator {
    public LoadingIndicator() { }
    public void Show(string title) => AndHUD.Shared.Show(CrossCurrentActivity.Current.Activity, title, maskType:MaskType.Black);
    public void Hide() => AndHUD.Shared.Dismiss(CrossCurrentActivity.Current.Activity);
  }
}
