/*
 * Controls a popup's navigation: go to a page by key or by type with parameters, go back, show,
 * dismiss, and report through a bool whether a back press was handled.
 */
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.Component.PopupPages
{
	public interface IPopupPageManager
	{
		event EventHandler Dismissed;

		bool IsDisplaying { get; }

		Task NavigateTo(string pageKey, params object[] parameters);

		Task NavigateTo(Type pageType, params object[] parameters);

		Task NavigateToWithoutDisplaying(string pageKey, params object[] parameters);

		Task GoBack();

		Task Show();

		Task Dismiss();

		bool OnBackButtonPressed();
	}
}
