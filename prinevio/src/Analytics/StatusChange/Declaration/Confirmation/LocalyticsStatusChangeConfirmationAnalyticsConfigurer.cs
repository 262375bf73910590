/*
 * Tags the status change confirmation page in Localytics with a screen name picked by the runtime
 * type of the view model's status change data. The constructor stores the facade and registers
 * HandlePageLaunched under the confirmation page key. The handler walks a chain of type tests,
 * keeps the first match, and sends a tag only when a name was found.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation;
using System;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation
{
  public class LocalyticsStatusChangeConfirmationAnalyticsConfigurer
  {
    public const string CHANGEMENT_SITUATION_ABSENCE_CONFIRMATION = "Changement Absence 4/4";
    public const string CHANGEMENT_SITUATION_REPRISE_CONFIRMATION = "Changement Reprise activité 3/3";
    public const string CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION = "Changement Retraite 3/3";
    public const string CHANGEMENT_SITUATION_STAGE_CONFIRMATION = "Changement Stage";
    public const string CHANGEMENT_SITUATION_MALADIE_CONFIRMATION = "Changement Maladie 3/3";
    public const string CHANGEMENT_SITUATION_MATERNITE_CONFIRMATION = "Changement Maternité 3/3";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsStatusChangeConfirmationAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.StatusChangeConfirmationViewModel>("StatusChangeConfirmationPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (StatusChangeConfirmationViewModel vm)
    {
      // A null StatusChange skips tagging entirely.
      if (vm.StatusChange != null)
      {
        // Starts empty so that an unmatched type leaves nothing to send; the check further down
        // relies on this.
        String result = string.Empty;
        // Each is test also matches subclasses, and the first matching branch wins. So if one
        // listed type derived from another, the order of these tests would decide which name it
        // gets.
        if (vm.StatusChange is AbsenceStatusChangeData)
        {
          result = CHANGEMENT_SITUATION_ABSENCE_CONFIRMATION;
        }
        else if (vm.StatusChange is ReturnToWorkStatusChangeData)
        {
          result = CHANGEMENT_SITUATION_REPRISE_CONFIRMATION;
        }
        else if (vm.StatusChange is RetirementDepartureStatusChangeData)
        {
          result = CHANGEMENT_SITUATION_RETRAITE_CONFIRMATION;
        }
        else if (vm.StatusChange is TrainingDepartureStatusChangeData)
        {
          result = CHANGEMENT_SITUATION_STAGE_CONFIRMATION;
        }
        else if (vm.StatusChange is SickLeaveStatusChangeData)
        {
          result = CHANGEMENT_SITUATION_MALADIE_CONFIRMATION;
        }
        else if (vm.StatusChange is MaternityLeaveStatusChangeData)
        {
          result = CHANGEMENT_SITUATION_MATERNITE_CONFIRMATION;
        }
        // For example, ReturnToWorkStatusChangeData yields
        // CHANGEMENT_SITUATION_REPRISE_CONFIRMATION and is tagged. An unlisted subtype keeps the
        // empty string, so no call is made.
        if (!string.IsNullOrWhiteSpace(result))
        {
          _facade.TagScreen(result);
        }
      }
    }
  }
}
