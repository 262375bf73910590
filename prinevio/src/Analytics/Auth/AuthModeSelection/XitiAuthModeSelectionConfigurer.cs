/*
 * Sends AT Internet page and action tags for the authentication-mode selection screen. The
 * constructor stores the facade and at once registers four handlers against tracker keys, so
 * tagging is wired as soon as an instance exists. Launching the page tags a screen name built once
 * from the authentication chapter and the security-type subchapter. The three button handlers
 * build four-level action names from the same chapter and subchapter. They choose the third level
 * by testing whether the view model is a FingerprintModeSelectionPageViewModel, and they send the
 * result as navigation actions.
 */
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Pages.Auth.ModeSelection;
using prinevio.Sources.Pages.Auth.ModeSelection.Fingerprint;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Auth.AuthModeSelection
{
    [ExcludeFromCodeCoverage]
    public class XitiAuthModeSelectionConfigurer
    {
        /// <summary>
        /// Static readonly, so Screens.Name runs once when the type is initialised and every
        /// instance shares the result.
        /// </summary>
        private static readonly string CHOIX_TYPE_SECURITE = Screens.Name(AtInternetAnalytics.Chapters.AUTHENTIFICATION, AtInternetAnalytics.SubChapters.CHOIX_TYPE_SECURITE);
        /// <summary>
        /// Name segments that Tags.Name combines into action names. For example, a pin-code choice
        /// from the fingerprint page yields the authentication chapter, "Choix_type_securite",
        /// "TouchID_FaceID", "Choisir_code_secret".
        /// </summary>
        private const string SOUS_CHAPITRE = "Choix_type_securite";
        private const string SOUS_SOUS_CHAPITRE_FINGERPRINT = "TouchID_FaceID";
        private const string SOUS_SOUS_CHAPITRE_PINCODE = "Code_secret";
        private const string ACTIVER = "Activer";
        private const string ANNULER = "Annuler";
        private const string CHOIX_PINCODE = "Choisir_code_secret";

        private readonly IAtInternetFacade _facade;

        public XitiAuthModeSelectionConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Registration runs inside the constructor, so the facade must accept registrations by
            // the time this object is built.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<AuthModeSelectionViewModelBase>(AuthModeSelectionPageTracker.PageLaunchedKey, HandlePageLaunched);
            // The cancel key goes to HandlePinCodeCreationCancelled. That handler tags an ANNULER
            // action under whichever third level matches the view model.
            _facade.RegisterEvent<AuthModeSelectionViewModelBase>(AuthModeSelectionPageTracker.CancelButtonClickedKey, HandlePinCodeCreationCancelled);
            _facade.RegisterEvent<AuthModeSelectionViewModelBase>(AuthModeSelectionPageTracker.UsePincodeButtonClickedKey, HandlePinCodeSelected);
            _facade.RegisterEvent<AuthModeSelectionViewModelBase>(AuthModeSelectionPageTracker.UseFingerprintButtonClickedKey, HandleFingerprintSelected);
        }

        private void HandlePageLaunched(AuthModeSelectionViewModelBase vm)
        {
            _facade.TagPage(CHOIX_TYPE_SECURITE);
        }

        public void HandlePinCodeSelected(AuthModeSelectionViewModelBase vm)
        {
            // On the fingerprint page this records the pin-code choice as CHOIX_PINCODE. Any other
            // view model is tagged under the pin-code level with ACTIVER.
            if (vm is FingerprintModeSelectionPageViewModel)
            {
                _facade.TagAction(Tags.Name(AtInternetAnalytics.Chapters.AUTHENTIFICATION, SOUS_CHAPITRE, SOUS_SOUS_CHAPITRE_FINGERPRINT, CHOIX_PINCODE).Navigation());
            }
            else
            {
                _facade.TagAction(Tags.Name(AtInternetAnalytics.Chapters.AUTHENTIFICATION, SOUS_CHAPITRE, SOUS_SOUS_CHAPITRE_PINCODE, ACTIVER).Navigation());
            }
        }

        public void HandleFingerprintSelected(AuthModeSelectionViewModelBase vm)
        {
            // Only a fingerprint page view model produces a tag here. For any other view model the
            // click is not recorded.
            if (vm is FingerprintModeSelectionPageViewModel)
            {
                _facade.TagAction(Tags.Name(AtInternetAnalytics.Chapters.AUTHENTIFICATION, SOUS_CHAPITRE, SOUS_SOUS_CHAPITRE_FINGERPRINT, ACTIVER).Navigation());
            }
        }

        public void HandlePinCodeCreationCancelled(AuthModeSelectionViewModelBase vm)
        {
            if (vm is FingerprintModeSelectionPageViewModel)
            {
                _facade.TagAction(Tags.Name(AtInternetAnalytics.Chapters.AUTHENTIFICATION, SOUS_CHAPITRE, SOUS_SOUS_CHAPITRE_FINGERPRINT, ANNULER).Navigation());
            }
            else
            {
                _facade.TagAction(Tags.Name(AtInternetAnalytics.Chapters.AUTHENTIFICATION, SOUS_CHAPITRE, SOUS_SOUS_CHAPITRE_PINCODE, ANNULER).Navigation());
            }
        }
    }
}
