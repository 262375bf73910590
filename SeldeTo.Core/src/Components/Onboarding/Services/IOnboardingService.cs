using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Components.Onboarding.Services
{

    /// <summary>
    /// Used to pick the main page by type rather than by instance.
    /// </summary>
    public interface IOnboardingMainPageResolver
    {
        /// <summary>
        /// Yields a Type rather than a Page, so the caller creates the page.
        /// </summary>
        Type Resolve();
    }

    /// <summary>
    /// Register accepts only Page subclasses, given as a type argument with an integer version
    /// range.
    /// </summary>
    public interface IOnboardingService
    {
        /// <summary>
        /// Raised with no arguments.
        /// </summary>
        event Action OnboardingDone;

        /// <summary>
        /// Ajouter une version mineure de l'application pour laquelle il faut afficher
        /// l'onboarding.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fromVersion"></param>
        /// <param name="toVersion"></param>
        void Register<T>(int fromVersion, int toVersion) where T : Page;

        /// <summary>
        /// Marquer l'onboarding comme fait.
        /// </summary>
        void MarkOnboardingAsDone();

        /// <summary>
        /// Initialiser la MainPage.
        /// </summary>
        Page GetMainPage();

        /// <summary>
        /// Page d'onboarding à afficher.
        /// </summary>
        Page GetOnboardingPage();

        /// <summary>
        /// Type de la Page principale.
        /// </summary>
        /// <returns></returns>
        Type GetMainPageType();

        /// <summary>
        /// Type de la Page d'onboarding.
        /// </summary>
        /// <returns></returns>
        Type GetOnboardingPageType();
    }
}
