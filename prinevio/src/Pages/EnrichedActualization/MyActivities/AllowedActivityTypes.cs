/*
 * Flag set of activity kinds: Employed | SelfEmployed gives 3, and None is 0.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    [System.Flags]
    public enum AllowedActivityTypes
	{
		None = 0,
		Employed = 1,
		SelfEmployed = 2,
	}
}
