using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using SeldeTo.Core.Services.Navigation.Enum;
using SeldeTo.Core.Services.Navigation.Impl;

namespace SeldeTo.Core.Services.Navigation
{
	/// <summary>
	/// This interface is the core of the navigation feature. It defines all the functions and properties needed
	/// to navigate in the application, from one page to another. Its purpose is to hide the complexity of
	/// navigation/multipages in Xamarin.Forms as well as improving its testability. It is the contract every
	/// navigation service should follow.
	/// </summary>
	public interface IPeNavigationService
	{
		/// <summary>
		/// Called when a page is displayed on screen. This is useful to know which page the user is currently on,
		/// especially with the back bound and nested multipages navigation.
		/// </summary>
		event Action<Page> OnPageEnter;

		/// <summary>
		/// Called when a page exits the navigation screen. This is useful to know which page the user is currently on,
		/// especially with the back bound and nested multipages navigation.
		/// </summary>
		event Action<Page> OnPageExit;

		/// <summary>
		/// This is event raised before switching to new page.
		/// The first parameter is the actual page.
		/// The second parameter is the next page.
		/// The third parameter is a boolen that inform if its a multipages navigation.
		/// </summary>
		event Action<Page, Page, bool> OnBeforePageSwitch;

		/// <summary>
		/// Called when Navigation service is ready.
		/// </summary>
		event Action OnNavigationLoaded;

		/// <summary>
		/// Used for bouncing to another page depending on the current login state.
		/// </summary>
		/// <param name="pageKey">The requested page key</param>
		/// <param name="pageType">The page type tied to key</param>
		void Configure(string pageKey, Type pageType);

		/// <summary>
		/// Configure the navigation service with the detail of the NavigationPage.
		/// </summary>
		/// <param name="config">The NavigationPage configuration</param>
		void Configure(NavigationPageConfiguration config);

		/// <summary>
		/// Initialize the navigation service by a storing a reference to the Forms.INavigation.
		/// This reference will be used to interact with Forms.
		/// </summary>
		/// <param name="navigation">The Forms.INavigation.</param>
		/// <param name="loadingText">The message to display during loading page process.</param>
		void InitializeWithForms(INavigation navigation, string loadingText);

		/// <summary>
		/// Returns the key of a Page.
		/// </summary>
		/// <param name="page">The Page.</param>
		/// <returns>The Key</returns>
		string GetPageKey(Page page);

		/// <summary>
		/// Transforms a page key and optionnal parameters into a Page.
		/// </summary>
		/// <param name="pageKey">The page key.</param>
		/// <param name="parameters">The different optional parameters.</param>
		/// <returns>A Page</returns>
		Page TransformKeyToPage(string pageKey, params object[] parameters);

		/// <summary>
		/// Navigates to the homepage and resets the navigation stack.
		/// </summary>
		/// <param name="animated">If the navigation must be animated.</param>
		Task GoToHomePageAndResetNavigation(bool animated = true);

		/// <summary>
		/// Navigates to the last page or to the one defined by the page key.
		/// </summary>
		/// <param name="animated">If the navigation must be animated.</param>
		/// <param name="pageKey">The page key.</param>
		Task GoBack(bool animated = true, string pageKey = null);

		/// <summary>
		/// Goes back to the previous modal page in the stack.
		/// </summary>
		Task GoBackModal();

		/// <summary>
		/// Navigates to a page, given its page key.
		/// If the page key is already into the stack, the navigation will only remove the pages between the last one
		///  and the one defined by the page key.
		/// </summary>
		/// <param name="pageKey">The page key.</param>
		/// <param name="animated">If the navigation must be animated.</param>
		/// <param name="parameters">Additional parameters that will be sent to the new page.</param>
		Task NavigateTo(string pageKey, bool animated = true, params object[] parameters);

		/// <summary>
		/// Navigates to the new root page with the last one will be forgotten.
		/// </summary>
		/// <param name="pageKey">The page key.</param>
		/// <param name="animated">If the navigation must be animated.</param>
		/// <param name="parameters">Additional parameters that will be sent to the new page.</param>
		Task NavigateToRootWithNewRootAndNewStack(string pageKey, bool animated = true, params object[] parameters);

		/// <summary>
		/// Navigates to a page with a loading page animated on front of the app.
		/// </summary>
		/// <param name="pageKey">The page key.</param>
		/// <param name="animated">If the navigation must be animated.</param>
		/// <param name="parameters">Additional parameters that will be sent to the new page.</param>
		Task NavigateWithSpinnerTo(string pageKey, bool animated = true, params object[] parameters);

		/// <summary>
		/// Navigates to the new root page with the last one be forgotten.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <param name="animated">If the navigation must be animated.</param>
		Task NavigateToRootWithNewRootAndNewStack(Page page, bool animated = true);

		/// <summary>
		/// Navigates to a page in modal way, given a page key.
		/// If the page key is already into the stack, the navigation will only remove the pages between the last one
		///  and the one defined by the page key.
		/// </summary>
		/// <param name="pageKey">The page key.</param>
		/// <param name="animated">If the navigation must be animated.</param>
		/// <param name="parameters">Additional parameters that will be sent to the new page.</param>
		Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters);

		/// <summary>
		/// RemovePreviousPage
		/// </summary>
		void RemovePreviousPage();

		/// <summary>
		/// Remove all the page on the stack until the PageKeyStopRemove included. 
		/// </summary>
		/// <param name="pageKeyToStopRemove">Do not remove this page and that come after</param>
		void RemovePreviousPagesTo(string pageKeyToStopRemove);

		/// <summary>
		/// Navigates back to the previous stack until and remove the last page.
		/// "pageKey" is the page reference for going back
		/// </summary>
		Task GoBackAndReplacePreviousPage(string pageKey);

		/// <summary>
		/// Reset the navigation stack.
		/// </summary>
		void ResetNavigation();

		/// <summary>
		/// Checks if a page is a modal page
		/// </summary>
		bool IsPageModal(Page page);

		/// <summary>
		/// Gets the current page key. The current page is the one on top of the navigation stack.
		/// </summary>
		string CurrentPageKey { get; }

		/// <summary>
		/// Gets the current page. The current page is the one on top of the navigation stack.
		/// </summary>
		Page CurrentPage { get; }

		/// <summary>
		/// Indicates if the navigation service is initialized i.e. the &lt;INavigation&gt; of Forms is set.
		/// </summary>
		bool IsInitialized { get; }

		/// <summary>
		/// Indicates if the current page is the home page
		/// </summary>
		bool IsHomePage { get; }
	}

	/// <summary>
	/// Called after login ends, with the outcome of the login navigation.
	/// </summary>
	public delegate void RedirectAfterLogin(LoginNavigationStateEnum loginState);
}
