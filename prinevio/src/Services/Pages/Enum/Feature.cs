/*
 * Enumerates the app's feature areas; UNKNOW is listed first, so it is the default value of a
 * Feature variable.
 */
using System;

namespace prinevio.Sources.Services.Pages.Enum
{
    public enum Feature
    {
        UNKNOW,
        AGENCIES,
        AGENT,
        ATTESTATION,
        COMPENSATION,
        DEBUG,
        HOME,
        INFORMATIONS,
        LOGIN,
        MAIL,
        ONBOARDING,
        PROMOTE_APP,
        STATUS_CHANGE,
        STATUS_UPDATE,
        STATUS_UPDATE_CALENDAR,
        UPLOAD
    }
}
