/*
 * Names the app's features. UNKNOW is pinned to 0, so it is also the value of any unset
 * FeatureName field.
 */
namespace prinevio.Sources.Services.Pages.Features
{
    public enum FeatureName
    {
        UNKNOW = 0,
        AGENCY,
        AGENT,
        ATTESTATION,
        COMPENSATION,
        DEBUG,
        HOME,
        INFORMATIONS,
        LOGIN,
        MAIL,
        ONBOARDING,
        STATUS_CHANGE,
        STATUS_UPDATE,
        STATUS_UPDATE_CALENDAR,
        UPLOAD,
        AUTH,
        APP
    }
}
