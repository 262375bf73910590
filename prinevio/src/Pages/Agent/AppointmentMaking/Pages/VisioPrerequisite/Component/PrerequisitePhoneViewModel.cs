/*
 * Supplies a phone-type prerequisite item for display. The constructor builds its label once from
 * a localized format string and the configured app name. The prerequisite type is fixed at PHONE.
 */
using SeldeTo.Core.DI;
using prinevio.Sources.Res;
using SeldeTo.Core.Localization;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using Xamarin.Forms;
using prinevio.Sources.Model.Configuration;
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
    public class PrerequisitePhoneViewModel : IPrerequisiteItemViewModel
    {
        private readonly IAppConfiguration _appConfiguration;
        public PrerequisitePhoneViewModel(IAppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
            // The label is formatted only here, so a later change to the configured name is not
            // shown. A format string with placeholders beyond {0} makes string.Format throw.
            PrerequisiteVisioPagePhoneAppLabel = string.Format(AppResources.PrerequisiteVisioPagePhoneAppLabel, _appConfiguration.PrdvlAppVisioName);
        }
        public string PrerequisiteVisioPagePhoneAppLabel { get; }

        public VisioPrerequisiteType VisioPrerequisiteType => VisioPrerequisiteType.PHONE;
    }
}
